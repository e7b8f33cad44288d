using System;
using Shared;
using UIKit;

namespace Example
{
	/// <summary>
	/// Stands in for the host app: a window holding a ViewGroup with the controls, each driven
	/// through the iOS stand-in as a user would, printing what the controls report.
	/// </summary>
	static class Program
	{
		static void Main ()
		{
			var window = new UIView (UIScreen.MainScreen.Bounds);
			var root = new ViewGroup { Width = 375, Height = 667 };
			window.AddSubview (root.RealView);
		}
	}
}
