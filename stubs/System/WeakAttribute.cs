// Stand-in for the Weak attribute that Mono's runtime provides on iOS: a marker for fields.
namespace System
{
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class WeakAttribute : Attribute
	{
	}
}
