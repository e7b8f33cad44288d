// Stand-in for iOS's UIKit UITouch: a finger at a point in the window's coordinates.
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UITouch : NSObject
	{
		readonly CGPoint location;

		public UITouch (CGPoint locationInWindow)
		{
			location = locationInWindow;
		}

		/// <summary>
		/// The point in view's coordinates, through the frames of view and its superviews.
		/// </summary>
		public CGPoint LocationInView (UIView view)
		{
			var point = location;
			for (; view != null; view = view.Superview) {
				point = new CGPoint (point.X - view.Frame.X, point.Y - view.Frame.Y);
			}
			return point;
		}
	}
}
