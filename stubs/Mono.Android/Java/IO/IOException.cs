// Stand-in for Java's java.io.IOException: an input/output failure.
namespace Java.IO
{
    public partial class IOException : Java.Lang.Exception
    {
        public IOException()
        {
        }

        public IOException(string message) : base(message)
        {
        }
    }
}
