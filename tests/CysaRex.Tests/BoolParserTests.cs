/*
 * Checks that BoolParser trims " Yes ", takes "1" as true, does not take "N" as true, and counts
 * null as false.
 */
using CysaRex.Info;
using Xunit;

namespace CysaRex.Tests
{
    public class BoolParserTests
    {
        [Fact]
        public void LoginOptionsReadOnlyTheTrueWordsAsTrue()
        {
            Assert.True(BoolParser.IsTrue(" Yes "));
            Assert.True(BoolParser.GetValue("1"));
            Assert.False(BoolParser.IsTrue("N"));
            Assert.True(BoolParser.IsFalse(null));
        }
    }
}
