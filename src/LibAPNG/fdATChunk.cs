/*
 * Holds an APNG frame data chunk. ParseData splits its payload into a sequence number and the
 * compressed frame data. ToIDATChunk repackages that data as a standalone IDAT chunk with its own
 * length and CRC.
 */
using System;
using System.Linq;
using System.IO;

namespace LibAPNG
{
    /// <summary>
    /// fdAT chunk
    /// the fdAT chunk contains the image IDAT chunk data for specified frame
    /// </summary>
    internal class fdATChunk : Chunk
    {
        #region public fdATChunk(byte[] bytes)
        public fdATChunk(byte[] bytes)
            : base(bytes)
        {

        }
        #endregion
        #region public fdATChunk(MemoryStream ms)
        public fdATChunk(MemoryStream ms)
            : base(ms)
        {

        }
        #endregion
        #region public fdATChunk(Chunk chunk)
        public fdATChunk(Chunk chunk)
            : base(chunk)
        {

        }
        #endregion
        #region public uint SequenceNumber { get; private set; }
        public uint SequenceNumber { get; private set; }
        #endregion
        #region public byte[] FrameData { get; private set; }
        public byte[] FrameData { get; private set; }
        #endregion
        #region protected override void ParseData(MemoryStream ms)
        protected override void ParseData(MemoryStream ms)
        {
            // The first four payload bytes are a big-endian sequence number.
            this.SequenceNumber = Helper.ConvertEndian(ms.ReadUInt32());
            // The rest is frame data: a chunk Length of 1004 leaves 1000 bytes.
            this.FrameData = ms.ReadBytes((int)this.Length - 4);
        }
        #endregion
        #region public IDATChunk ToIDATChunk()
        /// <summary>
        /// Convert to IDAT chunk
        /// </summary>
        /// <returns>Converted IDAT chunk</returns>
        public IDATChunk ToIDATChunk()
        {
            // The CRC covers the four type bytes plus the data, the same bytes written into the
            // chunk below.
            uint crc;
            using (MemoryStream crcStream = new MemoryStream())
            {
                crcStream.WriteBytes(new byte[] { 0x49, 0x44, 0x41, 0x54 });
                crcStream.WriteBytes(this.FrameData);
                crc = CrcHelper.Calculate(crcStream.ToArray());
            }
            using (MemoryStream chunkStream = new MemoryStream())
            {
                // The new length leaves out the 4-byte sequence number, so it equals FrameData's
                // size, and it is written big-endian.
                chunkStream.WriteUInt32(Helper.ConvertEndian(this.Length - 4));
                chunkStream.WriteBytes(new byte[] { 0x49, 0x44, 0x41, 0x54 });
                chunkStream.WriteBytes(this.FrameData);
                chunkStream.WriteUInt32(Helper.ConvertEndian(crc));
                // Rewind so the IDATChunk constructor reads the chunk from its start.
                chunkStream.Position = 0;
                return new IDATChunk(chunkStream);
            }
        }
        #endregion
    }
}
