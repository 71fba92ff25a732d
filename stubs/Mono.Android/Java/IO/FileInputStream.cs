// Stand-in for Java's java.io.FileInputStream: reads a file through a System.IO.FileStream.
using System.IO;

namespace Java.IO
{
    public partial class FileInputStream : Java.Lang.Object
    {
        readonly FileStream _stream;

        public FileInputStream(File file)
        {
            try
            {
                _stream = new FileStream(file.AbsolutePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message);
            }
        }

        /// <summary>Reads up to b.Length bytes into b; -1 at the end of the file.</summary>
        public int Read(byte[] b)
        {
            var n = _stream.Read(b, 0, b.Length);
            return n == 0 && b.Length > 0 ? -1 : n;
        }
    }
}
