// Stand-in for Java's java.lang.Integer: a boxed int.
namespace Java.Lang
{
    public partial class Integer : Object
    {
        internal int Value { get; }

        Integer(int value)
        {
            Value = value;
        }

        public static Integer ValueOf(int i) => new Integer(i);
    }
}
