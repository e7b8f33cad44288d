using System.Collections.Generic;
using CoreGraphics;
using UIKitIOS = global::UIKit;

namespace Shared
{
	/// <summary>
	/// A view that holds other views. Their native views go into realViewGroup, which is
	/// viewGroup itself unless a subclass puts another native view inside it.
	/// </summary>
	public class ViewGroup : View
	{
		protected UIKitIOS.UIView viewGroup {
			get { return uiView; }
			set { uiView = value; }
		}

		UIKitIOS.UIView innerView;

		protected UIKitIOS.UIView realViewGroup {
			get { return innerView ?? viewGroup; }
			set { innerView = value; }
		}

		protected List<View> viewList = new List<View> ();

		public ViewGroup ()
		{
			viewGroup = new UIKitIOS.UIView ();
		}

		public int ChildrenCount {
			get { return viewList.Count; }
		}

		/// <summary>
		/// An inner realViewGroup is kept filling viewGroup.
		/// </summary>
		public override int Width {
			get { return base.Width; }
			set {
				base.Width = value;
				FillViewGroup ();
			}
		}

		public override int Height {
			get { return base.Height; }
			set {
				base.Height = value;
				FillViewGroup ();
			}
		}

		void FillViewGroup ()
		{
			if (innerView != null) {
				innerView.Frame = new CGRect (0, 0, Width, Height);
			}
		}

		public virtual void AddChidren (View view)
		{
			viewList.Add (view);
			realViewGroup.AddSubview (view.RealView);
			view.Refresh ();
		}

		internal virtual void Remove (View view)
		{
			viewList.Remove (view);
			view.RealView.RemoveFromSuperview ();
		}

		public virtual void RemoveAll ()
		{
			foreach (var view in viewList.ToArray ()) {
				Remove (view);
			}
		}

		public virtual void RemoveAt (int index)
		{
			Remove (viewList [index]);
		}
	}
}
