// Stand-in for Java's java.lang.Long: a boxed long.
namespace Java.Lang
{
    public partial class Long : Object
    {
        internal long Value { get; }

        Long(long value)
        {
            Value = value;
        }

        public static Long ValueOf(long l) => new Long(l);
    }
}
