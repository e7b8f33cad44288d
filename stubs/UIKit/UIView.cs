// Stand-in for iOS's UIKit UIView: a rectangle in a tree of views. Nothing is drawn.
using System.Collections.Generic;
using CoreAnimation;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIView : NSObject
	{
		readonly List<UIView> subviews = new List<UIView> ();

		public UIView ()
		{
		}

		public UIView (CGRect frame)
		{
			Frame = frame;
		}

		/// <summary>
		/// The rectangle in the superview's coordinates.
		/// </summary>
		public CGRect Frame { get; set; }

		public CGPoint Center {
			get { return new CGPoint (Frame.X + Frame.Width / 2, Frame.Y + Frame.Height / 2); }
		}

		public UIView Superview { get; private set; }

		public UIView [] Subviews {
			get { return subviews.ToArray (); }
		}

		public UIColor BackgroundColor { get; set; }

		public bool Hidden { get; set; }

		public int Tag { get; set; }

		public CALayer Layer { get; } = new CALayer ();

		public CGAffineTransform Transform { get; set; } = CGAffineTransform.MakeIdentity ();

		public bool UserInteractionEnabled { get; set; } = true;

		public virtual void AddSubview (UIView view)
		{
			view.RemoveFromSuperview ();
			subviews.Add (view);
			view.Superview = this;
			view.MovedToSuperview ();
		}

		public virtual void RemoveFromSuperview ()
		{
			if (Superview == null) {
				return;
			}
			Superview.subviews.Remove (this);
			Superview = null;
			MovedToSuperview ();
		}

		public virtual void MovedToSuperview ()
		{
		}

		/// <summary>
		/// Nothing is drawn here, so there is nothing to redraw.
		/// </summary>
		public void SetNeedsDisplay ()
		{
		}

		public virtual void TouchesBegan (NSSet touches, UIEvent evt)
		{
		}

		public virtual void TouchesMoved (NSSet touches, UIEvent evt)
		{
		}

		public virtual void TouchesEnded (NSSet touches, UIEvent evt)
		{
		}

		public virtual void TouchesCancelled (NSSet touches, UIEvent evt)
		{
		}
	}
}
