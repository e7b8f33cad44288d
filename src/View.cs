using System;
using CoreGraphics;
using UIKitIOS = global::UIKit;

namespace Shared
{
	/// <summary>
	/// The base of every control. A subclass puts its native view in uiView; the frame, the
	/// background colour and Enable are stored here and applied to that native view.
	/// </summary>
	public class View
	{
		protected UIKitIOS.UIView uiView;

		public UIKitIOS.UIView RealView {
			get { return uiView; }
		}

		int x, y, width, height;

		public virtual int X {
			get { return x; }
			set {
				x = value;
				ApplyFrame ();
			}
		}

		public virtual int Y {
			get { return y; }
			set {
				y = value;
				ApplyFrame ();
			}
		}

		public virtual int Width {
			get { return width; }
			set {
				width = value;
				ApplyFrame ();
			}
		}

		public virtual int Height {
			get { return height; }
			set {
				height = value;
				ApplyFrame ();
			}
		}

		bool enable = true;

		public virtual bool Enable {
			get { return enable; }
			set {
				enable = value;
				uiView.UserInteractionEnabled = value;
			}
		}

		uint backgroundColor;

		/// <summary>
		/// 0xAARRGGBB, as the controls read their colours.
		/// </summary>
		public uint BackgroundColor {
			get { return backgroundColor; }
			set {
				backgroundColor = value;
				byte r = (byte)(value / 256 / 256 % 256);
				byte g = (byte)(value / 256 % 256);
				byte b = (byte)(value % 256);
				byte a = (byte)(value / 256 / 256 / 256 % 256);
				uiView.BackgroundColor = UIKitIOS.UIColor.FromRGBA (r, g, b, a);
			}
		}

		/// <summary>
		/// A view only draws once it is in a view hierarchy; until then the controls only store
		/// what they are given.
		/// </summary>
		public bool IsCanRefresh {
			get { return uiView.Superview != null; }
		}

		void ApplyFrame ()
		{
			uiView.Frame = new CGRect (x, y, width, height);
		}

		public virtual void Refresh ()
		{
			ApplyFrame ();
			BackgroundColor = backgroundColor;
		}

		public Action<View, EventActions, CGPoint> TouchEventAction;

		internal void TouchEvent (EventActions action, CGPoint point)
		{
			TouchEventAction?.Invoke (this, action, point);
		}
	}
}
