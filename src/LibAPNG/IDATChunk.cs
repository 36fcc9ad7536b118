using System.IO;

namespace LibAPNG
{
    /// <summary>
    /// IDAT chunk
    /// The IDAT chunk contains the actual image data, which is the output stream of the compression algorithm
    /// </summary>
    public class IDATChunk : Chunk
    {
        #region public IDATChunk(byte[] bytes)
        /// <summary>
        /// Declares no ParseData override, so its data is handled only as the Chunk base handles
        /// it.
        /// </summary>
        public IDATChunk(byte[] bytes)
            : base(bytes)
        {
        }
        #endregion
        #region public IDATChunk(MemoryStream ms)
        public IDATChunk(MemoryStream ms)
            : base(ms)
        {
        }
        #endregion
        #region public IDATChunk(Chunk chunk)
        public IDATChunk(Chunk chunk)
            : base(chunk)
        {
        }
        #endregion
    }
}
