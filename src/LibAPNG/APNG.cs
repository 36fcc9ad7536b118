using System;
using System.Collections.Generic;
using System.IO;

namespace LibAPNG
{
    /// <summary>
    /// An animated PNG read from a file into its frames. A PNG without acTL reads as a still
    /// image with no frames.
    /// </summary>
    public class APNG
    {
        public APNG(string fileName)
        {
            using (var ms = new MemoryStream(File.ReadAllBytes(fileName)))
            {
                if (!Helper.IsBytesEqual(ms.ReadBytes(Frame.Signature.Length), Frame.Signature))
                {
                    throw new Exception("File signature incorrect.");
                }

                var frames = new List<Frame>();
                var otherChunks = new List<OtherChunk>();
                Frame frame = null;
                bool dataSeen = false;
                while (this.IENDChunk == null)
                {
                    var chunk = new Chunk(ms);
                    switch (chunk.ChunkType)
                    {
                        case "IHDR":
                            this.IHDRChunk = new IHDRChunk(chunk);
                            break;
                        case "acTL":
                            this.acTLChunk = new acTLChunk(chunk);
                            break;
                        case "fcTL":
                            // A fcTL before the first IDAT makes the default image frame 0.
                            this.DefaultImageIsAnimated |= !dataSeen;
                            frame = new Frame(this.IHDRChunk, new fcTLChunk(chunk), otherChunks);
                            frames.Add(frame);
                            break;
                        case "IDAT":
                            dataSeen = true;
                            if (frame != null)
                            {
                                frame.IDATChunks.Add(new IDATChunk(chunk));
                            }
                            break;
                        case "fdAT":
                            frame.IDATChunks.Add(new fdATChunk(chunk).ToIDATChunk());
                            break;
                        case "IEND":
                            this.IENDChunk = new IENDChunk(chunk);
                            break;
                        default:
                            // Palette, transparency and the like precede the image data and
                            // belong to every frame; later chunks (text ...) are left out.
                            if (!dataSeen)
                            {
                                otherChunks.Add(new OtherChunk(chunk));
                            }
                            break;
                    }
                }

                if (this.acTLChunk == null)
                {
                    frames.Clear();
                    this.DefaultImageIsAnimated = false;
                }
                foreach (var f in frames)
                {
                    f.IENDChunk = this.IENDChunk;
                }
                this.Frames = frames.ToArray();
            }
        }

        public IHDRChunk IHDRChunk { get; private set; }
        public acTLChunk acTLChunk { get; private set; }
        public IENDChunk IENDChunk { get; private set; }

        /// <summary>
        /// True when the file is animated and its default image is the first frame.
        /// </summary>
        public bool DefaultImageIsAnimated { get; private set; }

        public Frame[] Frames { get; private set; }
    }
}
