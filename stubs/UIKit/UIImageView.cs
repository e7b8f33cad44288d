// Stand-in for iOS's UIKit UIImageView.
namespace UIKit
{
	public class UIImageView : UIView
	{
	}
}
