// Stand-in for Sogou's servers, written for TelteTor: the captcha picture of the web login.
//
// Draws a short text of digits into a small PNG (its own 5x7 digit font, a little noise, every digit at
// its own height) and encodes it without System.Drawing (PNG: IHDR, one zlib IDAT, IEND), so the
// stand-in needs no GDI+. WebLogin.cs keeps the text per login session and checks it on the login POST.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace TelteTor.Stubs.Sogou
{
    public static class Captcha
    {
        private const int Scale = 3;
        private const int Width = 96;
        private const int Height = 32;

        // Rows of the digits 0-9, 5 pixels wide, top row first.
        private static readonly string[][] Font =
        {
            new[] { "01110", "10001", "10011", "10101", "11001", "10001", "01110" },
            new[] { "00100", "01100", "00100", "00100", "00100", "00100", "01110" },
            new[] { "01110", "10001", "00001", "00010", "00100", "01000", "11111" },
            new[] { "11111", "00010", "00100", "00010", "00001", "10001", "01110" },
            new[] { "00010", "00110", "01010", "10010", "11111", "00010", "00010" },
            new[] { "11111", "10000", "11110", "00001", "00001", "10001", "01110" },
            new[] { "00110", "01000", "10000", "11110", "10001", "10001", "01110" },
            new[] { "11111", "00001", "00010", "00100", "01000", "01000", "01000" },
            new[] { "01110", "10001", "10001", "01110", "10001", "10001", "01110" },
            new[] { "01110", "10001", "10001", "01111", "00001", "00010", "01100" },
        };

        /// <summary>A new text of <paramref name="length"/> digits.</summary>
        public static string NewText(Random random, int length)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < length; i++)
                sb.Append((char)('0' + random.Next(10)));
            return sb.ToString();
        }

        /// <summary>The PNG bytes of a picture showing <paramref name="text"/> (digits; others are left blank).</summary>
        public static byte[] Draw(string text, Random random)
        {
            var rgb = new byte[Width * Height * 3];
            for (int i = 0; i < rgb.Length; i += 3)
            {
                rgb[i] = 236;
                rgb[i + 1] = 242;
                rgb[i + 2] = 250;
            }
            // Noise dots, then the digits.
            for (int n = 0; n < 120; n++)
                Put(rgb, random.Next(Width), random.Next(Height), (byte)random.Next(120, 200), (byte)random.Next(120, 200), (byte)random.Next(120, 200));
            int x0 = 8;
            foreach (char c in text ?? "")
            {
                int y0 = 4 + random.Next(0, Height - 7 * Scale - 6);
                byte r = (byte)random.Next(0, 90), g = (byte)random.Next(0, 90), b = (byte)random.Next(60, 160);
                if (c >= '0' && c <= '9')
                {
                    string[] rows = Font[c - '0'];
                    for (int y = 0; y < rows.Length; y++)
                        for (int x = 0; x < 5; x++)
                            if (rows[y][x] == '1')
                                for (int dy = 0; dy < Scale; dy++)
                                    for (int dx = 0; dx < Scale; dx++)
                                        Put(rgb, x0 + x * Scale + dx, y0 + y * Scale + dy, r, g, b);
                }
                x0 += 5 * Scale + 5;
            }
            return Png(Width, Height, rgb);
        }

        private static void Put(byte[] rgb, int x, int y, byte r, byte g, byte b)
        {
            if (x < 0 || y < 0 || x >= Width || y >= Height)
                return;
            int i = (y * Width + x) * 3;
            rgb[i] = r;
            rgb[i + 1] = g;
            rgb[i + 2] = b;
        }

        /// <summary>An 8-bit RGB PNG.</summary>
        private static byte[] Png(int width, int height, byte[] rgb)
        {
            // Scanlines, each behind filter byte 0.
            var raw = new byte[height * (width * 3 + 1)];
            for (int y = 0; y < height; y++)
                Buffer.BlockCopy(rgb, y * width * 3, raw, y * (width * 3 + 1) + 1, width * 3);

            byte[] deflated;
            using (var ms = new MemoryStream())
            {
                using (var z = new DeflateStream(ms, CompressionMode.Compress, true))
                    z.Write(raw, 0, raw.Length);
                deflated = ms.ToArray();
            }
            var zlib = new MemoryStream();
            zlib.WriteByte(0x78);
            zlib.WriteByte(0x9C);
            zlib.Write(deflated, 0, deflated.Length);
            WriteUInt(zlib, Adler32(raw));

            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var ihdr = new MemoryStream();
            WriteUInt(ihdr, (uint)width);
            WriteUInt(ihdr, (uint)height);
            ihdr.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5); // 8 bits, RGB, deflate, no filter set, no interlace
            Chunk(png, "IHDR", ihdr.ToArray());
            Chunk(png, "IDAT", zlib.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] t = Encoding.ASCII.GetBytes(type);
            WriteUInt(s, (uint)data.Length);
            s.Write(t, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = Crc32(Crc32(0xFFFFFFFF, t), data) ^ 0xFFFFFFFF;
            WriteUInt(s, crc);
        }

        private static void WriteUInt(Stream s, uint v)
        {
            s.WriteByte((byte)(v >> 24));
            s.WriteByte((byte)(v >> 16));
            s.WriteByte((byte)(v >> 8));
            s.WriteByte((byte)v);
        }

        private static uint Crc32(uint crc, byte[] data)
        {
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return crc;
        }

        private static uint Adler32(byte[] data)
        {
            uint a = 1, b = 0;
            foreach (byte d in data)
            {
                a = (a + d) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }
    }
}
