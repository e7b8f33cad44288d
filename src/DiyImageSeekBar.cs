/*
 * Wraps a native iOS seek bar view held in uiView and forwards frame, range, progress, colors,
 * sizes and thumb image settings to it. The constructor creates that native view and attaches an
 * OnProgressChangeListener. That listener keeps a weak reference back to this wrapper and turns
 * native callbacks into the public events. Progress updates during a drag pass through the base
 * class's IsProgressChangeDelay throttle. The stop-touch callback reports the final value without
 * that check. Any change to X, Y, Width or Height pushes the whole frame to the native view again.
 */
using System;
using UIKitIOS = global::UIKit;
namespace Shared
{
	public class DiyImageSeekBar:BaseSeekBar
	{
        public override int Width {
            get {
                return base.Width;
            }
            set {
                base.Width = value;
                RefreshFrame();
            }
        }

        public override int Height {
            get {
                return base.Height;
            }
            set {
                base.Height = value;
                RefreshFrame();
            }
        }

        public override int X {
            get {
                return base.X;
            }
            set {
                base.X = value;
                RefreshFrame();
            }
        }
        public override int Y {
            get {
                return base.Y;
            }
            set {
                base.Y = value;
                RefreshFrame();
            }
        }
		private Shared.IOS.TBL.RENVETODiyImageSeekBar mRENVETODiyImageSeekBar {
			get {
				return uiView as Shared.IOS.TBL.RENVETODiyImageSeekBar;
			}
			set {
				this.uiView = value;
			}
		}


		int maxValue = 100;
		public DiyImageSeekBar()
        {
			mRENVETODiyImageSeekBar = new Shared.IOS.TBL.RENVETODiyImageSeekBar ();
			mRENVETODiyImageSeekBar.MProgressChangedDelegate = new OnProgressChangeListener (this);
		}
		public System.EventHandler<int> OnProgressChangedEvent;

		public System.EventHandler<bool> OnStartTrackingTouchEvent;

		public System.EventHandler<int> OnStopTrackingTouchEvent;
        /// <summary>
        /// Reads all four current geometry values, so setting X and then Width sends two full
        /// rectangles to the native view.
        /// </summary>
        private void RefreshFrame() {
            mRENVETODiyImageSeekBar.InitWithFrameSeekBar(new CoreGraphics.CGRect(this.X,this.Y,this.Width,this.Height));
        }

		/// <summary>
		/// Write-only: the value goes straight to the native view and is not kept here.
		/// </summary>
		public string ProgressBarUnitSring{set{ mRENVETODiyImageSeekBar.SetProgressBarUnitSring (value);}}

		/// <summary>
		/// maxValue starts at 100 and minValue at 0. Each setter sends both bounds, so the other
		/// bound keeps its last value.
		/// </summary>
		public int MaxValue
		{
			set { 
				maxValue=value; 
				mRENVETODiyImageSeekBar.SetMinAndMaxValue(minValue,maxValue);
			}
		}
		int minValue;
		public int MinValue { 
			set { 
				minValue=value; 
				mRENVETODiyImageSeekBar.SetMinAndMaxValue (minValue, maxValue);
			} 
		}
		public int Progress { 
			get {
				return mRENVETODiyImageSeekBar.MProgress;
			}
			set { 
				mRENVETODiyImageSeekBar.SetProgress(value);
			} 
		}
		public uint ProgressBarColor {
			set { 
				// The uint is read as 0xAARRGGBB. For example, 0xFF3366CC gives r 0x33 (51), g
				// 0x66 (102), b 0xCC (204) and a 0xFF (255).
				byte r = (byte)(value / 256 / 256 % 256);
				byte g = (byte)(value / 256 % 256);
				byte b = (byte)(value % 256);
				byte a = (byte)(value / 256 / 256 / 256 % 256);
				var color = UIKitIOS.UIColor.FromRGBA (r,g,b,a);
				mRENVETODiyImageSeekBar.MProgressBarColor = color;
				// Requests a redraw so the native view paints with the new color.
				mRENVETODiyImageSeekBar.SetNeedsDisplay ();
			}
		}
		public uint SeekBarBackgroundColor {
			set { 
				byte r = (byte)(value / 256 / 256 % 256);
				byte g = (byte)(value / 256 % 256);
				byte b = (byte)(value % 256);
				byte a = (byte)(value / 256 / 256 / 256 % 256);
				var color = UIKitIOS.UIColor.FromRGBA (r,g,b,a);
				mRENVETODiyImageSeekBar.MArcBackBarColor = color;
				mRENVETODiyImageSeekBar.SetNeedsDisplay ();
			}
		}
		public int SeekBarPadding { 
			set { 
				mRENVETODiyImageSeekBar.SetSeekBarPadding (value);
			} 
		}
		public int SeekBarViewHeight {
			set { 
				mRENVETODiyImageSeekBar.SetProgressBarHeight (value);
			} 
		}
		public int ThumbImageHeight { 
			set { 
				mRENVETODiyImageSeekBar.SetBitmapButtonHeight (value);
			} 
		}

		string thumbImagePath;
		public string ThumbImagePath {
			get {
				return thumbImagePath; 
			}
			set { 
				thumbImagePath = value;
				// The path is stored before loading. If the image cannot be loaded, ThumbImagePath
				// still returns the new path, but the native thumb keeps its previous image.
				var img = UIKitIOS.UIImage.FromFile (Shared.IO.FileUtils.GetImageFilePath (thumbImagePath));
				if (img == null) {
					return;
				}
				mRENVETODiyImageSeekBar.SetBgBitmapButton (img);
			} 
		}
		public bool IsOffline { 
			set { 
				mRENVETODiyImageSeekBar.SetOffline (value);
			} 
		}
		public uint ProgressTextColor { 
			set { 
				byte r = (byte)(value / 256 / 256 % 256);
				byte g = (byte)(value / 256 % 256);
				byte b = (byte)(value % 256);
				byte a = (byte)(value / 256 / 256 / 256 % 256);
				var color = UIKitIOS.UIColor.FromRGBA (r,g,b,a);
				mRENVETODiyImageSeekBar.MProgressTextColor = color;
			}
		}
		public int ProgressTextSize { 
			set { 
				mRENVETODiyImageSeekBar.MProgressTextSize = value; 
			}
		}
		public bool IsClickable { 
			set { 
				mRENVETODiyImageSeekBar.IsClickable = value; 
			}
		}
		public bool IsProgressTextShow { 
			set { 
				mRENVETODiyImageSeekBar.IsProgressTextShow = value; 
			}
		}
		/// <summary>
		/// Adapter from the native delegate callbacks to the wrapper's three public event fields.
		/// </summary>
		public class OnProgressChangeListener :Shared.IOS.TBL.RENVETOSeekBarProgressChangedDelegate
		{
			/// <summary>
			/// A weak reference, so the native delegate does not keep the wrapper alive.
			/// </summary>
			[Weak]
			DiyImageSeekBar _DiyImageSeekBar;
			public OnProgressChangeListener(DiyImageSeekBar view)
			{
				_DiyImageSeekBar = view;
			}

			public override void OnProgressChanged (int mProgress)
			{
				// With the default 300 ms, callbacks at 0, 100 and 350 ms raise events only at 0
				// and 350 ms. The first call always passes because the timer starts at
				// DateTime.MinValue.
				if (_DiyImageSeekBar.IsProgressChangeDelay ()) {
					return;
				}
				_DiyImageSeekBar.OnProgressChangedEvent?.Invoke (this, mProgress);
			}

			public override void OnStartTrackingTouch ()
			{
				_DiyImageSeekBar.OnStartTrackingTouchEvent?.Invoke (this, true);
			}

			public override void OnStopTrackingTouch (int mProgress)
			{
				// Progress is raised first and unthrottled, so the final value reaches progress
				// handlers even if the last drag update was suppressed. The stop event follows.
				_DiyImageSeekBar.OnProgressChangedEvent?.Invoke (this, mProgress);
				_DiyImageSeekBar.OnStopTrackingTouchEvent?.Invoke (this, mProgress);
			}

		}

    }
}
