// Stand-in for Java's java.math.BigInteger: an arbitrary-size integer over System.Numerics.BigInteger.
namespace Java.Math
{
    public partial class BigInteger : Java.Lang.Object
    {
        public static readonly BigInteger One = new BigInteger(System.Numerics.BigInteger.One);

        internal System.Numerics.BigInteger Value { get; }

        BigInteger(System.Numerics.BigInteger value)
        {
            Value = value;
        }
    }
}
