// Stand-in for iOS's UIKit UIScrollViewDelegate protocol: its methods are optional.
namespace UIKit
{
	public interface IUIScrollViewDelegate
	{
	}
}
