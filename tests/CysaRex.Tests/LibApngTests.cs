/*
 * Builds PNG and animated PNG files byte by byte and checks how the LibAPNG reader parses them.
 * Png has GDI+ save a one-colour bitmap and can split the result into its chunks. AnimatedPng
 * keeps the red image's IHDR and IDAT data as frame 0 and rewraps the blue image's IDAT data as
 * fdAT chunks for frame 1. Each chunk is framed by Chunk, with a big-endian length from Be and a
 * checksum from Crc. Read hands the bytes to the reader through a temporary file. The tests check
 * the frame count, control values and decoded pixels, a still image, and the errors for a damaged
 * signature or checksum.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using LibAPNG;
using Xunit;

namespace CysaRex.Tests
{
    // CysaRex.APNG (the viewer) would hide the reader's class.
    using APNG = LibAPNG.APNG;

    public class LibApngTests
    {
        static readonly byte[] Signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        // PNG's CRC-32, written here apart from the library's own.
        static uint Crc(byte[] bytes)
        {
            // Starts from all ones and returns the inverse, as PNG's checksum does.
            uint c = 0xFFFFFFFF;
            foreach (var b in bytes)
            {
                c ^= b;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            return ~c;
        }

        /// <summary>
        /// Writes each value as 4 bytes, high byte first. For example, Be(2, 0) gives 00 00 00 02
        /// 00 00 00 00. This reverses BitConverter's bytes, so it assumes a little-endian machine.
        /// </summary>
        static byte[] Be(params uint[] values) => values.SelectMany(v => BitConverter.GetBytes(v).Reverse()).ToArray();

        static byte[] Chunk(string type, byte[] data)
        {
            var typeAndData = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            // The length counts only the data. The checksum covers the type and the data, not the
            // length.
            return Be((uint)data.Length).Concat(typeAndData).Concat(Be(Crc(typeAndData))).ToArray();
        }

        // A one-colour PNG saved by GDI+, as bytes and as its chunks.
        static byte[] Png(Color color, int width, int height, List<(string Type, byte[] Data)> chunks = null)
        {
            using (var bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            using (var ms = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(color);
                bmp.Save(ms, ImageFormat.Png);
                var bytes = ms.ToArray();
                // Starts after the 8-byte signature and does nothing when no list is given. Each
                // chunk takes 12 bytes (length, type, checksum) plus its data.
                for (int pos = 8; chunks != null && pos < bytes.Length;)
                {
                    // Reverses the big-endian length so BitConverter reads it on a little-endian
                    // machine.
                    int length = (int)BitConverter.ToUInt32(bytes.Skip(pos).Take(4).Reverse().ToArray(), 0);
                    chunks.Add((Encoding.ASCII.GetString(bytes, pos + 4, 4), bytes.Skip(pos + 8).Take(length).ToArray()));
                    pos += length + 12;
                }
                return bytes;
            }
        }

        // Frame 0 is the default image (red 4x3); frame 1 is blue 2x2 at (1,1) for 20/100 s.
        static byte[] AnimatedPng()
        {
            var first = new List<(string Type, byte[] Data)>();
            var second = new List<(string Type, byte[] Data)>();
            Png(Color.Red, 4, 3, first);
            Png(Color.Blue, 2, 2, second);
            var file = new List<byte>(Signature);
            // Uses the 4x3 header, so the default image is the IDAT data that follows frame 0's
            // control chunk.
            file.AddRange(Chunk("IHDR", first.First(c => c.Type == "IHDR").Data));
            // Two frames, 0 plays.
            file.AddRange(Chunk("acTL", Be(2, 0)));
            // Sequence 0, size 4x3 at (0,0), then 16-bit delay 1/10 and zero dispose and blend
            // bytes.
            file.AddRange(Chunk("fcTL", Be(0, 4, 3, 0, 0).Concat(new byte[] { 0, 1, 0, 10, 0, 0 }).ToArray()));
            foreach (var c in first.Where(c => c.Type == "IDAT")) file.AddRange(Chunk("IDAT", c.Data));
            // Sequence 1, size 2x2 at (1,1), with a delay of 20/100.
            file.AddRange(Chunk("fcTL", Be(1, 2, 2, 1, 1).Concat(new byte[] { 0, 20, 0, 100, 0, 0 }).ToArray()));
            // The two control chunks took sequence numbers 0 and 1, so the data chunks continue
            // from 2.
            uint sequence = 2;
            // Each fdAT is the IDAT data prefixed with its own sequence number.
            foreach (var c in second.Where(c => c.Type == "IDAT")) file.AddRange(Chunk("fdAT", Be(sequence++).Concat(c.Data).ToArray()));
            file.AddRange(Chunk("IEND", new byte[0]));
            return file.ToArray();
        }

        /// <summary>
        /// The reader's constructor takes a path, so the bytes go through a temporary file. The
        /// file is deleted in finally even when parsing throws, as in the error test.
        /// </summary>
        static LibAPNG.APNG Read(byte[] bytes)
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, bytes);
                return new LibAPNG.APNG(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AnAnimatedPngIsReadIntoStandalonePngFrames()
        {
            var apng = Read(AnimatedPng());

            Assert.True(apng.DefaultImageIsAnimated);
            Assert.Equal(2, apng.Frames.Length);
            var control = apng.Frames[1].fcTLChunk;
            Assert.Equal(new uint[] { 2, 2, 1, 1 }, new[] { control.Width, control.Height, control.XOffset, control.YOffset });
            Assert.Equal(new[] { 20, 100 }, new int[] { control.DelayNum, control.DelayDen });
            // The denominator 10 comes from frame 0's control bytes.
            Assert.Equal(10, apng.Frames[0].fcTLChunk.DelayDen);
            using (var bmp = new Bitmap(apng.Frames[0].GetStream()))
            {
                Assert.Equal(new Size(4, 3), bmp.Size);
                // (3, 2) is the bottom-right pixel of the 4x3 frame.
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(3, 2).ToArgb());
            }
            using (var bmp = new Bitmap(apng.Frames[1].GetStream()))
            {
                Assert.Equal(new Size(2, 2), bmp.Size);
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(1, 1).ToArgb());
            }
        }

        [Fact]
        public void APlainPngIsAStillImage()
        {
            var apng = Read(Png(Color.Green, 3, 3));

            Assert.False(apng.DefaultImageIsAnimated);
            // A file without acTL gives no frames at all.
            Assert.Empty(apng.Frames);
        }

        [Fact]
        public void ABadSignatureOrCrcIsAnError()
        {
            var badSignature = AnimatedPng();
            // Changes byte 1, inside the 8-byte signature.
            badSignature[1] = (byte)'X';
            Assert.Contains("signature", Assert.Throws<Exception>(() => Read(badSignature)).Message);

            var badCrc = AnimatedPng();
            // IHDR's 13 data bytes plus 12 bytes of framing make 25. Adding 8 skips acTL's length
            // and type, and 4 more lands on the first byte of its play count.
            badCrc[8 + 25 + 8 + 4] ^= 1; // a byte of acTL's data, after the signature and IHDR
            Assert.Contains("CRC", Assert.Throws<Exception>(() => Read(badCrc)).Message);
        }
    }
}
