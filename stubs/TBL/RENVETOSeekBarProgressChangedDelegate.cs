// Stand-in for the native seek bar's delegate protocol, which the bar calls as the user drags.
using Foundation;

namespace Shared.IOS.TBL
{
	public abstract class RENVETOSeekBarProgressChangedDelegate : NSObject
	{
		public abstract void OnProgressChanged (int mProgress);

		public abstract void OnStartTrackingTouch ();

		public abstract void OnStopTrackingTouch (int mProgress);
	}
}
