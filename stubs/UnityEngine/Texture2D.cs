// Stand-in for Unity's Texture2D: an RGBA32 image with LoadImage (PNG decoding) and EncodeToPNG.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        int mWidth, mHeight;
        byte[] mPixels; // RGBA, 4 bytes a pixel, rows top to bottom

        public Texture2D(int iWidth, int iHeight)
        {
            mWidth = Math.Max(iWidth, 0);
            mHeight = Math.Max(iHeight, 0);
            mPixels = new byte[mWidth * mHeight * 4];
        }

        public int width { get { return mWidth; } }
        public int height { get { return mHeight; } }

        // Reads a PNG: the size always; the pixels of 8-bit, non-interlaced images (others stay blank).
        // Returns false, leaving the texture as it was, when the bytes are not a PNG.
        public bool LoadImage(byte[] iData)
        {
            // JPEG bytes fail at this check, though Unity's LoadImage decodes JPEG as well as PNG.
            if (iData == null || iData.Length < 33 || !Matches(iData, 0, Signature)) return false;
            int pos = 8, w = 0, h = 0, depth = 0, colorType = 0, interlace = 0;
            byte[] palette = null, alphas = null;
            var idat = new MemoryStream();
            while (pos + 12 <= iData.Length)
            {
                int len = ReadInt(iData, pos);
                string type = System.Text.Encoding.ASCII.GetString(iData, pos + 4, 4);
                if (len < 0 || pos + 12 + len > iData.Length) return false;
                if (ReadInt(iData, pos + 8 + len) != (int)Crc(iData, pos + 4, len + 4)) return false;
                int d = pos + 8;
                if (type == "IHDR") { w = ReadInt(iData, d); h = ReadInt(iData, d + 4); depth = iData[d + 8]; colorType = iData[d + 9]; interlace = iData[d + 12]; }
                else if (type == "PLTE") palette = Slice(iData, d, len);
                else if (type == "tRNS") alphas = Slice(iData, d, len);
                else if (type == "IDAT") idat.Write(iData, d, len);
                else if (type == "IEND") break;
                pos += 12 + len;
            }
            if (w <= 0 || h <= 0) return false;
            var pixels = new byte[w * h * 4];
            int channels = colorType == 2 ? 3 : colorType == 4 ? 2 : colorType == 6 ? 4 : 1;
            // Unity also decodes interlaced images and bit depths other than 8, which here still
            // return true and the new size, with every pixel left zero.
            if (depth == 8 && interlace == 0)
            {
                byte[] raw;
                try
                {
                    idat.Position = 0;
                    var inflated = new MemoryStream();
                    // ZLibStream checks the zlib header and stream, so a damaged IDAT stream makes
                    // it throw, and that gives false.
                    using (var z = new ZLibStream(idat, CompressionMode.Decompress)) z.CopyTo(inflated);
                    raw = inflated.ToArray();
                }
                catch (InvalidDataException) { return false; }
                // One filter-type byte comes before each row's stride bytes. For example, a
                // 2-pixel-wide RGBA image gives a stride of 8 and rows of 9 bytes.
                int stride = w * channels;
                if (raw.Length < (stride + 1) * h) return false;
                var prev = new byte[stride];
                for (int y = 0; y < h; y++)
                {
                    var row = Slice(raw, y * (stride + 1) + 1, stride);
                    Unfilter(raw[y * (stride + 1)], row, prev, channels);
                    for (int x = 0; x < w; x++)
                    {
                        int o = (y * w + x) * 4, i = x * channels;
                        byte r = row[i], g = r, b = r, a = 255;
                        if (colorType == 2 || colorType == 6) { g = row[i + 1]; b = row[i + 2]; }
                        if (colorType == 4) a = row[i + 1];
                        if (colorType == 6) a = row[i + 3];
                        if (colorType == 3 && palette != null && r * 3 + 2 < palette.Length)
                        {
                            a = alphas != null && r < alphas.Length ? alphas[r] : (byte)255;
                            g = palette[r * 3 + 1]; b = palette[r * 3 + 2]; r = palette[r * 3];
                        }
                        pixels[o] = r; pixels[o + 1] = g; pixels[o + 2] = b; pixels[o + 3] = a;
                    }
                    prev = row;
                }
            }
            mWidth = w; mHeight = h; mPixels = pixels;
            return true;
        }

        // Writes the texture as an 8-bit RGBA PNG.
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                for (int y = 0; y < mHeight; y++)
                {
                    z.WriteByte(0);
                    z.Write(mPixels, y * mWidth * 4, mWidth * 4);
                }
            var header = new byte[13];
            WriteInt(header, 0, mWidth); WriteInt(header, 4, mHeight);
            header[8] = 8; header[9] = 6;
            var png = new MemoryStream();
            png.Write(Signature, 0, Signature.Length);
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        static void Unfilter(int iFilter, byte[] iRow, byte[] iPrev, int iBpp)
        {
            for (int i = 0; i < iRow.Length; i++)
            {
                int a = i >= iBpp ? iRow[i - iBpp] : 0, b = iPrev[i], c = i >= iBpp ? iPrev[i - iBpp] : 0;
                int add = iFilter == 1 ? a : iFilter == 2 ? b : iFilter == 3 ? (a + b) / 2 : iFilter == 4 ? Paeth(a, b, c) : 0;
                iRow[i] = (byte)(iRow[i] + add);
            }
        }

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }

        static void WriteChunk(Stream iOut, string iType, byte[] iData)
        {
            var chunk = new byte[iData.Length + 12];
            WriteInt(chunk, 0, iData.Length);
            System.Text.Encoding.ASCII.GetBytes(iType, 0, 4, chunk, 4);
            Buffer.BlockCopy(iData, 0, chunk, 8, iData.Length);
            WriteInt(chunk, 8 + iData.Length, (int)Crc(chunk, 4, iData.Length + 4));
            iOut.Write(chunk, 0, chunk.Length);
        }

        static uint Crc(byte[] iData, int iOffset, int iCount)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = iOffset; i < iOffset + iCount; i++)
            {
                crc ^= iData[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }

        static int ReadInt(byte[] b, int o) { return b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]; }
        static void WriteInt(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static byte[] Slice(byte[] b, int o, int n) { var s = new byte[n]; Buffer.BlockCopy(b, o, s, 0, n); return s; }
        static bool Matches(byte[] b, int o, byte[] s) { for (int i = 0; i < s.Length; i++) if (b[o + i] != s[i]) return false; return true; }
    }
}
