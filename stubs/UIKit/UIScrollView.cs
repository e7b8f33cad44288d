// Stand-in for iOS's UIKit UIScrollView: a content offset moved by code or by a finger's drag,
// with the scroll view's events. Animations end on the next turn of NSRunLoop.RunMainLoop.
using System;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIScrollView : UIView
	{
		CGPoint contentOffset;

		public CGPoint ContentOffset {
			get { return contentOffset; }
			set {
				contentOffset = value;
				Scrolled?.Invoke (this, EventArgs.Empty);
			}
		}

		public CGSize ContentSize { get; set; }

		public bool ScrollEnabled { get; set; } = true;

		public bool ShowsHorizontalScrollIndicator { get; set; } = true;

		public event EventHandler Scrolled;
		public event EventHandler DraggingStarted;
		public event EventHandler<DraggingEventArgs> DraggingEnded;
		public event EventHandler DecelerationStarted;
		public event EventHandler ScrollAnimationEnded;

		/// <summary>
		/// Moves the content offset by the least that shows rect, within the content.
		/// </summary>
		public void ScrollRectToVisible (CGRect rect, bool animated)
		{
			var offset = new CGPoint (Least (contentOffset.X, rect.X, rect.Width, Frame.Width, ContentSize.Width),
				Least (contentOffset.Y, rect.Y, rect.Height, Frame.Height, ContentSize.Height));
			if (offset == contentOffset) {
				return;
			}
			ContentOffset = offset;
			if (animated) {
				NSRunLoop.Post (() => ScrollAnimationEnded?.Invoke (this, EventArgs.Empty));
			}
		}

		static nfloat Least (nfloat offset, nfloat start, nfloat length, nfloat visible, nfloat content)
		{
			if (start < offset) {
				offset = start;
			} else if (offset + visible < start + length) {
				offset = start + length - visible;
			}
			return Within (offset, content - visible);
		}

		static nfloat Within (nfloat offset, nfloat max)
		{
			return nfloat.Max (0, nfloat.Min (offset, max));
		}

		/// <summary>
		/// Stands for a finger dragging the content offset by dx points and lifting, with or
		/// without a fling. A drag may pull the content past its ends; unless a handler scrolls
		/// it back, it bounces back within the content.
		/// </summary>
		public void Drag (nfloat dx, bool decelerate)
		{
			if (!ScrollEnabled) {
				return;
			}
			DraggingStarted?.Invoke (this, EventArgs.Empty);
			ContentOffset = new CGPoint (contentOffset.X + dx, contentOffset.Y);
			DraggingEnded?.Invoke (this, new DraggingEventArgs (decelerate));
			if (decelerate) {
				DecelerationStarted?.Invoke (this, EventArgs.Empty);
			}
			var within = Within (contentOffset.X, ContentSize.Width - Frame.Width);
			if (within != contentOffset.X) {
				ContentOffset = new CGPoint (within, contentOffset.Y);
			}
		}
	}
}
