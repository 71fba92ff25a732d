// Stand-in for Java's java.math.BigDecimal: the type the push library's event value takes (no members used).
using Android.Runtime;

namespace Java.Math
{
	[Register ("java/math/BigDecimal", DoNotGenerateAcw = true)]
	public partial class BigDecimal : Java.Lang.Object
	{
	}
}
