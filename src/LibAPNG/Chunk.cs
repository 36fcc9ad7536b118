using System;
using System.IO;
using System.Text;

namespace LibAPNG
{
    /// <summary>
    /// One PNG chunk: 4-byte big-endian length, 4-byte type, data, 4-byte big-endian CRC over
    /// type and data.
    /// </summary>
    public class Chunk
    {
        #region public Chunk(byte[] bytes)
        public Chunk(byte[] bytes)
            : this(new MemoryStream(bytes))
        {
        }
        #endregion
        #region public Chunk(MemoryStream ms)
        /// <summary>
        /// Reads one chunk from the stream's position and throws when its CRC does not match.
        /// </summary>
        public Chunk(MemoryStream ms)
        {
            this.Length = Helper.ConvertEndian(ms.ReadUInt32());
            this.ChunkType = Encoding.ASCII.GetString(ms.ReadBytes(4));
            this.ChunkData = ms.ReadBytes((int)this.Length);
            this.Crc = Helper.ConvertEndian(ms.ReadUInt32());

            if (this.Crc != CrcHelper.Calculate(Encoding.ASCII.GetBytes(this.ChunkType), this.ChunkData))
            {
                throw new Exception(string.Format("CRC mismatch in {0} chunk", this.ChunkType));
            }
            this.ParseData(new MemoryStream(this.ChunkData));
        }
        #endregion
        #region public Chunk(Chunk chunk)
        public Chunk(Chunk chunk)
        {
            this.Length = chunk.Length;
            this.ChunkType = chunk.ChunkType;
            this.ChunkData = chunk.ChunkData;
            this.Crc = chunk.Crc;
            this.ParseData(new MemoryStream(this.ChunkData));
        }
        #endregion

        public uint Length { get; private set; }
        public string ChunkType { get; private set; }
        public byte[] ChunkData { get; private set; }
        public uint Crc { get; private set; }

        /// <summary>
        /// The whole chunk as it stands in a file.
        /// </summary>
        public byte[] RawData
        {
            get { return Build(this.ChunkType, this.ChunkData); }
        }

        /// <summary>
        /// Reads the type-specific fields from the chunk data; the base reads none.
        /// </summary>
        protected virtual void ParseData(MemoryStream ms)
        {
        }

        /// <summary>
        /// Writes a chunk of the given type and data with its length and CRC.
        /// </summary>
        internal static byte[] Build(string type, byte[] data)
        {
            var typeBytes = Encoding.ASCII.GetBytes(type);
            using (var ms = new MemoryStream())
            {
                ms.WriteUInt32(Helper.ConvertEndian((uint)data.Length));
                ms.WriteBytes(typeBytes);
                ms.WriteBytes(data);
                ms.WriteUInt32(Helper.ConvertEndian(CrcHelper.Calculate(typeBytes, data)));
                return ms.ToArray();
            }
        }
    }
}
