/*
 * Reads a frame-control chunk's payload into typed properties; ParseData fills them from the
 * stream it is given, and the properties cannot be set from outside the class.
 */
using System.IO;

namespace LibAPNG
{
    /// <summary>
    /// fcTL chunk
    /// Controls one frame: its region on the canvas, its delay (DelayNum / DelayDen seconds) and
    /// how it is disposed and blended.
    /// </summary>
    public class fcTLChunk : Chunk
    {
        public fcTLChunk(Chunk chunk)
            : base(chunk)
        {
        }

        public uint SequenceNumber { get; private set; }
        public uint Width { get; private set; }
        public uint Height { get; private set; }
        public uint XOffset { get; private set; }
        public uint YOffset { get; private set; }
        public ushort DelayNum { get; private set; }
        public ushort DelayDen { get; private set; }
        public byte DisposeOp { get; private set; }
        public byte BlendOp { get; private set; }

        /// <summary>
        /// Reads 26 bytes in fixed order: five 32-bit values, two 16-bit values, then two single
        /// bytes. Multi-byte values pass through ConvertEndian, and a stream that runs short makes
        /// ReadUInt32 or ReadUInt16 throw EndOfStreamException.
        /// </summary>
        protected override void ParseData(MemoryStream ms)
        {
            this.SequenceNumber = Helper.ConvertEndian(ms.ReadUInt32());
            this.Width = Helper.ConvertEndian(ms.ReadUInt32());
            this.Height = Helper.ConvertEndian(ms.ReadUInt32());
            this.XOffset = Helper.ConvertEndian(ms.ReadUInt32());
            this.YOffset = Helper.ConvertEndian(ms.ReadUInt32());
            this.DelayNum = Helper.ConvertEndian(ms.ReadUInt16());
            this.DelayDen = Helper.ConvertEndian(ms.ReadUInt16());
            // Single bytes need no byte-order swap, so they are taken as they are.
            this.DisposeOp = (byte)ms.ReadByte();
            this.BlendOp = (byte)ms.ReadByte();
        }
    }
}
