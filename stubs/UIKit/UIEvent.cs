// Stand-in for iOS's UIKit UIEvent: the controls only pass it on.
namespace UIKit
{
	public class UIEvent
	{
	}
}
