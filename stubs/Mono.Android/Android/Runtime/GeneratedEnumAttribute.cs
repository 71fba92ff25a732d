// Stand-in for Xamarin.Android's GeneratedEnumAttribute: marks an int the binding turned into an enum.
using System;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}
}
