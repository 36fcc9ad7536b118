using System.IO;

namespace LibAPNG
{
    /// <summary>
    /// IHDR chunk
    /// The image header: canvas width and height, then bit depth, colour type, compression,
    /// filter and interlace methods, which each frame's PNG keeps as they are.
    /// </summary>
    public class IHDRChunk : Chunk
    {
        public IHDRChunk(Chunk chunk)
            : base(chunk)
        {
        }

        public uint Width { get; private set; }
        public uint Height { get; private set; }

        protected override void ParseData(MemoryStream ms)
        {
            this.Width = Helper.ConvertEndian(ms.ReadUInt32());
            this.Height = Helper.ConvertEndian(ms.ReadUInt32());
        }
    }
}
