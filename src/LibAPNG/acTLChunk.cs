using System.IO;

namespace LibAPNG
{
    /// <summary>
    /// acTL chunk
    /// Marks the file as animated: number of frames and number of plays (0 plays forever).
    /// </summary>
    public class acTLChunk : Chunk
    {
        public acTLChunk(Chunk chunk)
            : base(chunk)
        {
        }

        public uint NumFrames { get; private set; }
        public uint NumPlays { get; private set; }

        protected override void ParseData(MemoryStream ms)
        {
            this.NumFrames = Helper.ConvertEndian(ms.ReadUInt32());
            this.NumPlays = Helper.ConvertEndian(ms.ReadUInt32());
        }
    }
}
