/*
 * Represents the chunk that ends a PNG stream; it adds no fields and uses the base Chunk
 * constructors for bytes, a stream or an existing chunk.
 */
using System.IO;

namespace LibAPNG
{
    /// <summary>
    /// IEND chunk
    /// </summary>
    public class IENDChunk : Chunk
    {
        #region public IENDChunk(byte[] bytes)
        public IENDChunk(byte[] bytes)
            : base(bytes)
        {
        }
        #endregion
        #region public IENDChunk(MemoryStream ms)
        public IENDChunk(MemoryStream ms)
            : base(ms)
        {
        }
        #endregion
        #region public IENDChunk(Chunk chunk)
        public IENDChunk(Chunk chunk)
            : base(chunk)
        {
        }
        #endregion
    }
}
