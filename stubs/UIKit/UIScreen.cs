// Stand-in for iOS's UIKit UIScreen: one phone-sized screen, in points.
using CoreGraphics;

namespace UIKit
{
	public class UIScreen
	{
		public static UIScreen MainScreen { get; } = new UIScreen ();

		public CGRect Bounds { get; } = new CGRect (0, 0, 375, 667);
	}
}
