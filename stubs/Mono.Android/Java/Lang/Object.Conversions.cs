// Stand-in for Xamarin.Android's Java.Lang.Object conversions: .NET values and arrays wrapped as Java objects, and back.
namespace Java.Lang
{
	public partial class Object
	{
		public static implicit operator Object (string value) => value == null ? null : new String (value);

		public static implicit operator Object (char value) => new String (value.ToString ());

		public static implicit operator Object (Object[] value) => value == null ? null : new ObjectArray (value);

		public static explicit operator string (Object value) => value?.ToString ();

		/// <summary>A Java array holding managed peers.</summary>
		public sealed class ObjectArray : Object
		{
			public ObjectArray (Object[] items)
			{
				Items = items;
			}

			public Object[] Items { get; }
		}
	}
}
