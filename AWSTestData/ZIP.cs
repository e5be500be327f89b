/*
 * Compresses byte arrays into single-entry zip archives held in memory and unpacks them, using
 * SharpZipLib at level 9, and packs a file on disk into a zip placed beside it. ZipData records
 * the uncompressed size in the entry header, and UnZipData relies on that size to allocate its
 * result buffer in one step, so the two form a round trip. Both fall back to a one-byte array:
 * ZipData when anything throws, UnZipData when the archive has no entry. The ref overload of
 * UnZipData turns that into a boolean by checking the result length.
 */
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.IO;
using System;
using System.Collections;
using ICSharpCode.SharpZipLib.Checksum;

namespace AWSTestData
{
    public class Zip
    {
        public Zip()
        {
        }
        public static byte[] ZipData(byte[] buffer)
        {
            try
            {
                Crc32 crc32 = new Crc32();
                // The output stream starts at input length plus 200 bytes and grows as needed when
                // the data does not shrink.
                byte[] buffer1 = new byte[buffer.GetLongLength(0) + 200];
                // The name of the single entry in the archive; UnZipData reads the first entry
                // whatever its name.
                String outPath = "zipdata";
                MemoryStream ms = new MemoryStream(buffer1.Length);

                ZipOutputStream outputStream = new ZipOutputStream(ms);
                outputStream.SetLevel(9);
                ZipEntry entry = new ZipEntry(outPath);
                entry.DateTime = DateTime.Now;
                // Size and CRC are set before PutNextEntry so the local header carries them.
                entry.Size = buffer.GetLongLength(0);
                crc32.Reset();
                crc32.Update(buffer);
                entry.Crc = (crc32.Value);
                outputStream.PutNextEntry(entry);
                outputStream.Write(buffer, 0, buffer.Length);
                outputStream.Finish();
                // The copy comes after Finish has written the central directory, so the bytes form
                // a complete archive; GetBuffer can return more than was written, so only Position
                // bytes are taken.
                byte[] buffer2 = new byte[ms.Position];
                System.Array.Copy(ms.GetBuffer(), buffer2, ms.Position);

                outputStream.Close();
                ms.Flush();
                crc32 = null;
                ms.Close();
                buffer1 = null;

                return buffer2;
            }
            catch
            {
                // Any failure yields a one-byte array rather than an exception, so callers have to
                // check the length.
                return new byte[1];
            }
        }
        public static byte[] UnZipData(byte[] buffer)
        {
            // There is no catch here, so a malformed archive makes the exception reach the caller.
            ArrayList list = new ArrayList();
            MemoryStream inStream = new MemoryStream(buffer);
            ZipInputStream zi = new ZipInputStream(inStream);
            ZipEntry si;
            if ((si = zi.GetNextEntry()) != null)
            {
                // The size comes from the entry header, which ZipData fills in.
                Int64 dataLength = si.Size;
                byte[] NewBuffer = new byte[dataLength];
                Int64 pointer = 0;

                while (true)
                {
                    // Each pass asks only for the bytes still missing, so data goes in at offset
                    // pointer; the loop stops once Read returns zero.
                    dataLength = zi.Read(
                            NewBuffer,
                            (int)pointer,
                            (int)(NewBuffer.Length - pointer));
                    if (dataLength > 0)
                        pointer += dataLength;
                    else
                        break;
                }
                zi.Close();
                inStream.Close();
                return NewBuffer;
            }
            else
            {
                // No entry gives the same one-byte result that ZipData returns on failure.
                byte[] NewBuffer = new byte[1];
                inStream.Close();
                zi.Close();
                return NewBuffer;
            }
        }
        public static bool UnZipData(ref byte[] buffer)
        {
            buffer = UnZipData(buffer);
            // True only when more than 100 bytes came out, so the one-byte fallback, or any output
            // of 100 bytes or fewer, reports false even though buffer is still replaced.
            return buffer.GetLongLength(0) > 100;
        }
        public static String UpdateFileExt(String FileName, String Ext)
        {
            // The last dot anywhere in the string is used, the directory part included; "run.log"
            // with ".zip" gives "run.zip", and "run" gives "run.zip".
            int i = FileName.LastIndexOf(".");
            String RetFileName = FileName;
            if (i >= 0)
                RetFileName = FileName.Substring(0, i);
            return RetFileName + Ext;

        }

        /// <summary>
        /// Writes the file into a new zip of the same base name, with the entry named by the file
        /// name alone; it returns false if any step throws.
        /// </summary>
        public static bool ZipLogFile(String LogFileName)
        {
            bool ret = false;
            try
            {
                Crc32 crc32 = new Crc32();
                int iPos = LogFileName.LastIndexOf(".");

                ZipOutputStream outputStream = new ZipOutputStream(File.Create(UpdateFileExt(LogFileName, ".zip")));
                outputStream.SetLevel(9);
                FileStream read = File.OpenRead(LogFileName);
                byte[] buffer1 = new byte[read.Length];
                read.Read(buffer1, 0, buffer1.Length);
                ZipEntry entry = new ZipEntry(Path.GetFileName(LogFileName));
                entry.DateTime = DateTime.Now;
                entry.Size = read.Length;
                read.Close();
                crc32.Reset();
                crc32.Update(buffer1);
                entry.Crc = (crc32.Value);
                outputStream.PutNextEntry(entry);
                outputStream.Write(buffer1, 0, buffer1.Length);
                outputStream.Finish();
                outputStream.Close();
                ret = true;
            }
            catch
            { }
            return ret;
        }


    }



}
