using System;
using System.Collections.Generic;
using System.IO;

namespace LibAPNG
{
    /// <summary>
    /// One frame of an animated PNG, with what it takes to write it as a PNG of its own.
    /// </summary>
    public class Frame
    {
        internal static readonly byte[] Signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        internal Frame(IHDRChunk ihdrChunk, fcTLChunk fctlChunk, List<OtherChunk> otherChunks)
        {
            this.IHDRChunk = ihdrChunk;
            this.fcTLChunk = fctlChunk;
            this.OtherChunks = otherChunks;
        }

        public IHDRChunk IHDRChunk { get; private set; }
        public fcTLChunk fcTLChunk { get; private set; }
        public List<OtherChunk> OtherChunks { get; private set; }
        public List<IDATChunk> IDATChunks { get; } = new List<IDATChunk>();
        public IENDChunk IENDChunk { get; internal set; }

        /// <summary>
        /// The frame as a standalone PNG: the header with the frame's width and height, the
        /// chunks that stood before the image data (palette, transparency ...), the frame's
        /// image data and the end chunk.
        /// </summary>
        public MemoryStream GetStream()
        {
            var header = (byte[])this.IHDRChunk.ChunkData.Clone();
            Array.Copy(BitConverter.GetBytes(Helper.ConvertEndian(this.fcTLChunk.Width)), 0, header, 0, 4);
            Array.Copy(BitConverter.GetBytes(Helper.ConvertEndian(this.fcTLChunk.Height)), 0, header, 4, 4);

            var ms = new MemoryStream();
            ms.WriteBytes(Signature);
            ms.WriteBytes(Chunk.Build("IHDR", header));
            foreach (var chunk in this.OtherChunks)
            {
                ms.WriteBytes(chunk.RawData);
            }
            foreach (var chunk in this.IDATChunks)
            {
                ms.WriteBytes(chunk.RawData);
            }
            ms.WriteBytes(this.IENDChunk.RawData);
            ms.Position = 0;
            return ms;
        }
    }
}
