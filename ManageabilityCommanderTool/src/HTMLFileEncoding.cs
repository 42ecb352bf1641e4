using System;
using System.IO;
using System.Text;

namespace ManageabilityCommanderTool
{
    class HTMLFileEncoding
    {
        public HTMLFileEncoding()
        {

        }

        /// <summary>
        /// Will open up a read-only filestream on the file and returns the encoding of the FileStream. If unable to determine the
        /// file encoding, the system default encoding is returned.
        /// </summary>
        /// <returns>Encoding</returns>
        public static Encoding GetEncoding(string fileName)
        {
            // Encoding.Default is the system's ANSI code page, used when no byte order mark is
            // found.
            return GetEncoding(fileName, Encoding.Default);
        }

        /// <summary>
        /// Attempts to figure out if the file contains a BOM (Byte Order Mark), which will indicate if it is encoded in Unicode or other. If no
        /// BOM is present, then the system default encoding is used.
        /// According to http://msdn.microsoft.com/en-us/library/system.io.streamreader.currentencoding.aspx, as long as we always
        /// specify an encoding (especially when saving files), then we do not need to be concerned about preserving the BOM.
        /// </summary>
        /// <returns>Encoding</returns>
        public static Encoding GetEncoding(FileStream stream)
        {
            return GetEncoding(stream, Encoding.Default);
        }

        /// <summary>
        /// Will open up a read-only filestream on the file and returns the encoding of the FileStream. If unable to determine the
        /// file encoding, the default value is returned.
        /// </summary>
        /// <returns>Encoding</returns>
        /// <param name="defaultEncoding">Encoding to return if a BOM is not detected.</param>
        public static Encoding GetEncoding(string fileName, Encoding defaultEncoding)
        {
            // FileMode.Open throws if the file does not exist. The stream is opened read-only and
            // closed before the result is returned.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            Encoding encoding = GetEncoding(fileStream, defaultEncoding);
            fileStream.Close();
            return encoding;
        }

        /// <summary>
        /// Attempts to figure out if the file contains a BOM (Byte Order Mark), which will indicate if it is encoded in Unicode or other. If no
        /// BOM is present, then the encoding parameter is used.
        /// According to http://msdn.microsoft.com/en-us/library/system.io.streamreader.currentencoding.aspx, as long as we always
        /// specify an encoding (especially when saving files), then we do not need to be concerned about preserving the BOM.
        /// </summary>
        /// <param name="defaultEncoding">Encoding to return if a BOM is not detected.</param>
        /// <returns>Encoding</returns>
        public static Encoding GetEncoding(FileStream stream, Encoding defaultEncoding)
        {
            Encoding encoding = defaultEncoding;

            // A null stream, or one shorter than two bytes, returns defaultEncoding unchanged.
            if (stream != null && stream.Length >= 2)
            {
                // Is the file's text encoded?
                // read the BOM. Optionally BOM can be there in the Unicode text files.
                // BOMs are 0 to 4 bytes at the beginning of a text file that identify byte order
                // and the text's specific Unicode encoding.
                // These bytes can also indentifz some text encodings like UTF-8
                byte bom1 = 0, bom2 = 0, bom3 = 0, bom4 = 0;
                // Remember the position
                long pos = stream.Seek(0, SeekOrigin.Current);
                // Move to the begining
                stream.Seek(0, SeekOrigin.Begin);
                // Read first two bytes.
                int nRead = stream.ReadByte();
                // ReadByte returns -1 at the end of the stream, and Convert.ToByte(-1) throws. The
                // length checks keep every read within the file.
                bom1 = Convert.ToByte(nRead);
                bom2 = Convert.ToByte(stream.ReadByte());

                // Needed for UTF-8 behavior is similar to UTF-16LE (Unicode) in some cases. 
                if (stream.Length >= 3)
                    bom3 = Convert.ToByte(stream.ReadByte());
                if (stream.Length >= 4)
                    bom4 = Convert.ToByte(stream.ReadByte());

                if (bom1 == 0xFE && bom2 == 0xFF)
                {
                    // Unicode file!
                    encoding = Encoding.BigEndianUnicode;
                }

                // FF FE followed by FF is not taken as UTF-16LE. On a two-byte file bom3 stays 0,
                // so FF FE still matches here.
                if (bom1 == 0xFF && bom2 == 0xFE && bom3 != 0xFF)
                {
                    // Unicode file!
                    encoding = Encoding.Unicode;
                }

                // Needs three bytes. On a two-byte file bom3 is 0, so this never matches.
                if (bom1 == 0xEF && bom2 == 0xBB && bom3 == 0xBF)
                {
                    // UTF-8 file!
                    encoding = Encoding.UTF8;
                }

                // Restore the filestream's original position
                stream.Seek(pos, SeekOrigin.Begin);
            }
            // The stream position has been restored, so callers keep reading where they were.
            return encoding;
        }
    }
}
