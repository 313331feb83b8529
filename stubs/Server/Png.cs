// Stands in for the EvdaLor backend: the blank placeholder images it serves in place of the real
// covers, pages, avatars, badges and skins. Each is a valid greyscale PNG written here by code.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace EvdaLor.Server
{
    public static class Png
    {
        private static readonly ConcurrentDictionary<(int, int), byte[]> cache = new ConcurrentDictionary<(int, int), byte[]>();
        private static readonly uint[] crcTable = BuildCrcTable();

        /// <summary>A blank light-grey image of the given size (cached, so don't change the bytes).</summary>
        public static byte[] Blank(int width, int height) => cache.GetOrAdd((width, height), key => Write(key.Item1, key.Item2, 0xE6));

        /// <summary>The size of the placeholder for an image path, by the kind of image its folder or name says.</summary>
        public static (int Width, int Height) SizeFor(string path)
        {
            var p = path.ToLowerInvariant();
            if (p.Contains("/pages/")) return (800, 1200);
            if (p.Contains("-wide")) return (600, 300);
            if (p.Contains("-thumb") || p.Contains("-small")) return (150, 225);
            if (p.StartsWith("covers/") || p.StartsWith("previews/")) return (300, 450);
            if (p.StartsWith("series/") && p.Contains("logo")) return (300, 100);
            if (p.StartsWith("skins/") && p.Contains("-bg")) return (360, 640);
            if (p.StartsWith("news/") || p.StartsWith("promos/")) return (640, 360);
            if (p.StartsWith("avatars/")) return (128, 128);
            return (96, 96);
        }

        private static byte[] Write(int width, int height, byte grey)
        {
            using (var png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
                var header = new byte[13];
                WriteBigEndian(header, 0, (uint)width);
                WriteBigEndian(header, 4, (uint)height);
                header[8] = 8;  // bit depth
                header[9] = 0;  // greyscale
                WriteChunk(png, "IHDR", header);

                // Each row: filter byte 0 (none), then one byte per pixel.
                var row = new byte[width + 1];
                for (var i = 1; i < row.Length; i++)
                    row[i] = grey;
                using (var compressed = new MemoryStream())
                {
                    using (var zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
                        for (var y = 0; y < height; y++)
                            zlib.Write(row, 0, row.Length);
                    WriteChunk(png, "IDAT", compressed.ToArray());
                }
                WriteChunk(png, "IEND", Array.Empty<byte>());
                return png.ToArray();
            }
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var length = new byte[4];
            WriteBigEndian(length, 0, (uint)data.Length);
            stream.Write(length, 0, 4);
            var typeAndData = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, typeAndData, 0);
            Buffer.BlockCopy(data, 0, typeAndData, 4, data.Length);
            stream.Write(typeAndData, 0, typeAndData.Length);
            var crc = new byte[4];
            WriteBigEndian(crc, 0, Crc32(typeAndData));
            stream.Write(crc, 0, 4);
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint Crc32(byte[] data)
        {
            var crc = 0xFFFFFFFFu;
            foreach (var b in data)
                crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }

        private static uint[] BuildCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                var c = n;
                for (var k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }
    }
}
