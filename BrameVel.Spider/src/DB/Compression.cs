/*
 * Shrinks byte arrays with the Deflate format and restores them, all in memory. Compress writes
 * the whole input through a DeflateStream into a MemoryStream. Decompress reads a DeflateStream in
 * fixed chunks and joins them into one array. Null input gives null from either method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace BrameVel.Spider.DB
{
    public static class Compression
    {
        public static byte[] Compress(byte[] data)
        {
            if (data == null) return null;

            using (MemoryStream output = new MemoryStream())
            {

                using (System.IO.Compression.DeflateStream dstream = new System.IO.Compression.DeflateStream(
                    output, System.IO.Compression.CompressionMode.Compress))
                {
                    dstream.Write(data, 0, data.Length);
                    dstream.Flush();
                    // Closing the DeflateStream writes its final compressed block, so reading
                    // output before this would give incomplete data. Closing also closes the
                    // MemoryStream, but ToArray still returns its contents afterwards.
                    dstream.Close();

                    return output.ToArray();
                }
            }

        }

        public static byte[] Decompress(byte[] data)
        {
            if (data == null)
                return null;

            byte[] chunk = new byte[256];
            List<byte[]> outputBufferList = new List<byte[]>();
            int n;
            int outputLen = 0;

            using (MemoryStream input = new MemoryStream(data))
            {
                using (System.IO.Compression.DeflateStream dstream = new System.IO.Compression.DeflateStream(
                    input, System.IO.Compression.CompressionMode.Decompress))
                {
                    // Read may return fewer than 256 bytes before the end, so each count n is
                    // kept. For 600 decompressed bytes the reads could give 256, 256 and 88,
                    // making outputLen 600.
                    while ((n = dstream.Read(chunk, 0, 256)) > 0)
                    {
                        if (n < 256)
                        {
                            byte[] inputBuffer = new byte[n];
                            Array.Copy(chunk, 0, inputBuffer, 0, n);
                            outputBufferList.Add(inputBuffer);

                        }
                        else
                        {
                            // A full chunk is stored as it is and a new one is allocated, so the
                            // next Read does not overwrite the bytes just stored. Partial reads
                            // are copied to an exact-size array instead, so the final copy can use
                            // each buffer's whole length.
                            outputBufferList.Add(chunk);
                            chunk = new byte[256];
                        }

                        outputLen += n;
                    }
                }

                byte[] outputBuffer = new byte[outputLen];
                n = 0;
                foreach (byte[] buf in outputBufferList)
                {
                    Array.Copy(buf, 0, outputBuffer, n, buf.Length);
                    n += buf.Length;
                }

                return outputBuffer;
            }
        }
    }
}
