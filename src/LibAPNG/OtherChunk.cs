/*
 * Wraps any chunk the parser does not interpret, keeping only what the base Chunk class holds.
 */
using System.IO;

namespace LibAPNG
{
    /// <summary>
    /// Chunks not required for parsing
    /// </summary>
    public class OtherChunk : Chunk
    {
        #region public OtherChunk(byte[] bytes)
        public OtherChunk(byte[] bytes)
            : base(bytes)
        {
        }

        #endregion
        #region public OtherChunk(MemoryStream ms)
        public OtherChunk(MemoryStream ms)
            : base(ms)
        {
        }
        #endregion
        #region public OtherChunk(Chunk chunk)
        public OtherChunk(Chunk chunk)
            : base(chunk)
        {
        }
        #endregion
        #region protected override void ParseData(MemoryStream ms)
        /// <summary>
        /// Left empty so the payload of these chunks stays uninterpreted.
        /// </summary>
        protected override void ParseData(MemoryStream ms)
        {

        }
        #endregion
    }
}
