// Stand-in for iOS's UIKit UILabel: its text and look, stored.
using CoreGraphics;

namespace UIKit
{
	public class UILabel : UIView
	{
		public UILabel (CGRect frame) : base (frame)
		{
		}

		public string Text { get; set; }

		public UIFont Font { get; set; }

		public UIColor TextColor { get; set; }

		public int Lines { get; set; } = 1;
	}
}
