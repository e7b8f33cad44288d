// Stand-in for iOS's Foundation ExportAttribute: binds a method to an Objective-C selector.
using System;

namespace Foundation
{
	[AttributeUsage (AttributeTargets.Method)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute (string selector)
		{
			Selector = selector;
		}

		public string Selector { get; }
	}
}
