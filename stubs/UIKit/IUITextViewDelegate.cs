// Stand-in for iOS's UIKit UITextViewDelegate protocol: its methods are optional and found by
// their [Export] selector.
namespace UIKit
{
	public interface IUITextViewDelegate
	{
	}
}
