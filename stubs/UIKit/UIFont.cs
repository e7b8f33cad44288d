// Stand-in for iOS's UIKit UIFont: only its size.
namespace UIKit
{
	public class UIFont
	{
		public nfloat PointSize { get; private set; }

		public static UIFont SystemFontOfSize (nfloat size)
		{
			return new UIFont { PointSize = size };
		}
	}
}
