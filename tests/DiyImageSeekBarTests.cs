/*
 * Checks that the DiyImageSeekBar wrapper forwards its frame, range, progress, look and thumb
 * image to the native RENVETODiyImageSeekBar behind RealView. It also checks that touches on the
 * native bar come back as the wrapper's start, change and stop events. xUnit builds a fresh class
 * instance, and so a fresh bar, for every test.
 */
using CoreGraphics;
using Foundation;
using Shared;
using Shared.IOS.TBL;
using UIKit;
using Xunit;

namespace Tests
{
	public class DiyImageSeekBarTests
	{
		readonly DiyImageSeekBar bar = new DiyImageSeekBar ();

		RENVETODiyImageSeekBar Native {
			get { return (RENVETODiyImageSeekBar)bar.RealView; }
		}

		[Fact]
		public void EachGeometrySetterPushesTheWholeFrame ()
		{
			bar.X = 10;
			bar.Y = 20;
			bar.Width = 300;
			bar.Height = 40;
			Assert.Equal (new CGRect (10, 20, 300, 40), Native.Frame);
		}

		[Fact]
		public void TheProgressStaysWithinARangeSetInEitherOrder ()
		{
			bar.MinValue = 200;
			bar.MaxValue = 500;
			bar.Progress = 1000;
			Assert.Equal (500, bar.Progress);
			bar.Progress = 0;
			Assert.Equal (200, bar.Progress);
		}

		[Fact]
		public void TheLookReachesTheNativeBar ()
		{
			// Colours are packed as 0xAARRGGBB: 0x80445566 becomes red 0x44, green 0x55, blue 0x66
			// and alpha 0x80.
			bar.ProgressBarColor = 0xFF112233;
			bar.SeekBarBackgroundColor = 0x80445566;
			bar.ProgressTextColor = 0x01778899;
			bar.ProgressTextSize = 12;
			bar.SeekBarPadding = 8;
			bar.SeekBarViewHeight = 6;
			bar.ThumbImageHeight = 24;
			bar.ProgressBarUnitSring = "%";
			bar.IsOffline = true;
			bar.IsClickable = false;
			bar.IsProgressTextShow = true;

			Assert.Equal (UIColor.FromRGBA (0x11, 0x22, 0x33, 0xFF), Native.MProgressBarColor);
			Assert.Equal (UIColor.FromRGBA (0x44, 0x55, 0x66, 0x80), Native.MArcBackBarColor);
			Assert.Equal (UIColor.FromRGBA (0x77, 0x88, 0x99, 0x01), Native.MProgressTextColor);
			Assert.Equal ((12, 8, 6, 24, "%"), (Native.MProgressTextSize, Native.SeekBarPadding, Native.ProgressBarHeight, Native.BitmapButtonHeight, Native.ProgressBarUnitSring));
			Assert.True (Native.Offline && !Native.IsClickable && Native.IsProgressTextShow);
		}

		[Fact]
		public void AThumbImageThatDoesNotLoadKeepsThePreviousOne ()
		{
			bar.ThumbImagePath = "thumb.png";
			var thumb = Native.BgBitmapButton;
			Assert.NotNull (thumb);

			// A path that does not load leaves the native thumb image as it was, while the wrapper
			// still keeps the new path.
			bar.ThumbImagePath = "missing.png";
			Assert.Same (thumb, Native.BgBitmapButton);
			Assert.Equal ("missing.png", bar.ThumbImagePath);
		}

		[Fact]
		public void ADragIsReportedWithThrottledChangesAndTheFinalProgress ()
		{
			var root = new ViewGroup ();
			root.AddChidren (bar);
			bar.X = 10;
			bar.Width = 220;
			bar.SeekBarPadding = 10;
			bar.ProgressChangeDelayTime = 3600000;
			var events = "";
			bar.OnStartTrackingTouchEvent += (sender, start) => events += "start " + start + ";";
			bar.OnProgressChangedEvent += (sender, progress) => events += progress + ";";
			bar.OnStopTrackingTouchEvent += (sender, progress) => events += "stop " + progress + ";";

			// The bar sits at x 10 and is 220 wide with padding 10, so x 70 is 60 inside it and
			// gives (60 − 10) / 200 = 0.25 of the default 0 to 100 range, which is 25; x 130 gives
			// 0.55, which is 55. Both changes arrive before the stop even with the long
			// ProgressChangeDelayTime.
			Native.TouchesBegan (new NSSet (new UITouch (new CGPoint (70, 5))), null);
			Native.TouchesMoved (new NSSet (new UITouch (new CGPoint (130, 5))), null);
			Native.TouchesEnded (new NSSet (new UITouch (new CGPoint (130, 5))), null);
			Assert.Equal ("start True;25;55;stop 55;", events);

			bar.IsClickable = false;
			Native.TouchesBegan (new NSSet (new UITouch (new CGPoint (70, 5))), null);
			Assert.Equal (55, bar.Progress);
		}
	}
}
