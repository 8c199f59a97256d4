/*
 * Copies bytes between streams and files in 1024-byte chunks: a stream or a raw resource can be
 * written to a file path, and a string can be turned into a readable stream. The file methods
 * report success as a bool, turn any exception into false, and close everything they opened.
 */
using System;
using System.IO;
using Android.App;

namespace Quint4ConfiguratorAppNative.Droid.Utils
{
    public class StreamUtils
    {
        public static bool CreateFileFromStream(Stream input, string filePath)
        {
            FileStream fileStream = null;
            BinaryReader binaryReader = null;
            BinaryWriter binaryWriter = null;

            try
            {
                // File.Create overwrites any existing file at the path.
                fileStream = System.IO.File.Create(filePath);
                binaryReader = new BinaryReader(input);
                binaryWriter = new BinaryWriter(fileStream);
                CopyStream(binaryReader, binaryWriter);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Closing a reader or writer also closes the stream it wraps, so the later stream
                // checks matter only when a wrapper was never built.
                if (binaryReader != null)
                {
                    binaryReader.Close();
                    binaryReader.Dispose();
                }

                if (binaryWriter != null)
                {
                    binaryWriter.Close();
                    binaryWriter.Dispose();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }
        
        public static void CopyStream(BinaryReader input, BinaryWriter output)
        {
            byte[] buffer = new byte[1024];
            int read;
            // Read returns 0 only at end of stream; for a 2500-byte input the loop writes 1024,
            // 1024 and 452 bytes.
            while ((read = input.Read(buffer, 0, 1024)) != 0)
            {
                output.Write(buffer, 0, read);
            }
        }

        public static Stream GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            // The writer is flushed but not disposed, since disposing it would also close the
            // MemoryStream being returned; it encodes as UTF-8.
            StreamWriter sw = new StreamWriter(stream);

            sw.Write(s);
            sw.Flush();
            // Rewinds the stream so readers start at the first byte instead of at the end.
            stream.Position = 0;
            return stream;
        }

        public static bool CreateFileFromAsset(int assetId, string destinationFilePath)
        {
            Stream outFile = null;
            Stream inFile = null;
            BinaryReader binaryReader = null;
            BinaryWriter binaryWriter = null;
            try
            {
                outFile = System.IO.File.Create(destinationFilePath);
                // An unknown id throws, and the catch turns that into false; the destination file
                // has already been created at that point.
                inFile = Application.Context.Resources.OpenRawResource(assetId);
                binaryReader = new BinaryReader(inFile);
                binaryWriter = new BinaryWriter(outFile);
                CopyStream(binaryReader, binaryWriter);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (binaryReader != null)
                {
                    binaryReader.Close();
                    binaryReader.Dispose();
                }
                if (binaryWriter != null)
                {
                    binaryWriter.Close();
                    binaryWriter.Dispose();
                }
                if (outFile != null)
                {
                    outFile.Close();
                    outFile.Dispose();
                }
                if (inFile != null)
                {
                    inFile.Close();
                    inFile.Dispose();
                }
            }
        }
    }
}
