// Stand-in for Java's java.lang.IllegalArgumentException: a method was given a bad argument.
namespace Java.Lang
{
    public partial class IllegalArgumentException : Exception
    {
        public IllegalArgumentException()
        {
        }

        public IllegalArgumentException(string message) : base(message)
        {
        }
    }
}
