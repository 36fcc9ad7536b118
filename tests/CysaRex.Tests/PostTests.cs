/*
 * Checks that an attachment reads its name, extension and size from the file at FilePath, and that
 * PostBoxLang raises PropertyChanged for SEND_USER.
 */
using CysaRex.Win_PostWrite.Control;
using System;
using System.IO;
using Xunit;

namespace CysaRex.Tests
{
    public class PostTests
    {
        [Fact]
        public void AnAttachmentTakesItsNameExtensionAndSizeFromTheFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "post_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllBytes(path, new byte[1234]);
            try
            {
                // Only FilePath is set. The 1234 zero bytes written above are what FileSize must
                // report, and FileExtension keeps its leading dot.
                var file = new AddFileInfo() { FilePath = path };

                Assert.Equal(Path.GetFileName(path), file.FileNm);
                Assert.Equal(".txt", file.FileExtension);
                Assert.Equal(1234, file.FileSize);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ThePostBoxsSenderLabelTellsItsBindingWhenItChanges()
        {
            var lang = new Info.PostBoxLang();
            string changed = null;
            // The handler keeps the last property name raised, so the assert sees which name the
            // setter reported.
            lang.PropertyChanged += (s, e) => changed = e.PropertyName;
            lang.SEND_USER = "Kim";
            Assert.Equal(nameof(lang.SEND_USER), changed);
        }
    }
}
