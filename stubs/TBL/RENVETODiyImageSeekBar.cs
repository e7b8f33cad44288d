// Stand-in for the native seek bar (a UIView): its range, progress and look, stored, and the
// user's drag along it. Nothing is drawn.
using System;
using Foundation;
using UIKit;

namespace Shared.IOS.TBL
{
	public class RENVETODiyImageSeekBar : UIView
	{
		public RENVETOSeekBarProgressChangedDelegate MProgressChangedDelegate { get; set; }

		public float MinValue { get; private set; }

		public float MaxValue { get; private set; } = 100;

		public int MProgress { get; private set; }

		public UIColor MProgressBarColor { get; set; }

		public UIColor MArcBackBarColor { get; set; }

		public UIColor MProgressTextColor { get; set; }

		public int MProgressTextSize { get; set; }

		public bool IsClickable { get; set; } = true;

		public bool IsProgressTextShow { get; set; }

		public string ProgressBarUnitSring { get; private set; }

		/// <summary>
		/// The space at each end of the bar that the progress does not cover.
		/// </summary>
		public int SeekBarPadding { get; private set; }

		public int ProgressBarHeight { get; private set; }

		public int BitmapButtonHeight { get; private set; }

		public UIImage BgBitmapButton { get; private set; }

		public bool Offline { get; private set; }

		public void InitWithFrameSeekBar (CoreGraphics.CGRect frame)
		{
			Frame = frame;
		}

		public void SetMinAndMaxValue (float minValue, float maxValue)
		{
			MinValue = minValue;
			MaxValue = maxValue;
		}

		public void SetProgress (int progress)
		{
			MProgress = Within (progress);
		}

		int Within (float progress)
		{
			return (int)Math.Max (MinValue, Math.Min (progress, MaxValue));
		}

		public void SetProgressBarUnitSring (string unit)
		{
			ProgressBarUnitSring = unit;
		}

		public void SetSeekBarPadding (int padding)
		{
			SeekBarPadding = padding;
		}

		public void SetProgressBarHeight (int height)
		{
			ProgressBarHeight = height;
		}

		public void SetBitmapButtonHeight (int height)
		{
			BitmapButtonHeight = height;
		}

		public void SetBgBitmapButton (UIImage image)
		{
			BgBitmapButton = image;
		}

		public void SetOffline (bool offline)
		{
			Offline = offline;
		}

		public override void TouchesBegan (NSSet touches, UIEvent evt)
		{
			if (IsClickable) {
				MProgressChangedDelegate?.OnStartTrackingTouch ();
				Follow (touches);
			}
		}

		public override void TouchesMoved (NSSet touches, UIEvent evt)
		{
			if (IsClickable) {
				Follow (touches);
			}
		}

		public override void TouchesEnded (NSSet touches, UIEvent evt)
		{
			if (IsClickable) {
				MProgressChangedDelegate?.OnStopTrackingTouch (MProgress);
			}
		}

		public override void TouchesCancelled (NSSet touches, UIEvent evt)
		{
			TouchesEnded (touches, evt);
		}

		/// <summary>
		/// The progress follows the touch's x between the paddings.
		/// </summary>
		void Follow (NSSet touches)
		{
			var x = (float)(touches.AnyObject as UITouch).LocationInView (this).X;
			var share = (x - SeekBarPadding) / ((float)Frame.Width - 2 * SeekBarPadding);
			var progress = Within (MathF.Round (MinValue + share * (MaxValue - MinValue)));
			if (progress != MProgress) {
				MProgress = progress;
				MProgressChangedDelegate?.OnProgressChanged (progress);
			}
		}
	}
}
