// Stand-in for iOS's UIKit UITextAlignment.
namespace UIKit
{
	public enum UITextAlignment
	{
		Left,
		Center,
		Right,
	}
}
