// Stand-in for Java's java.lang.Exception: a .NET exception, so catch blocks of either kind see it.
namespace Java.Lang
{
    public partial class Exception : System.Exception
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }
}
