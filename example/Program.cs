using System;
using Foundation;
using Shared;
using UIKit;

namespace Example
{
	/// <summary>
	/// Stands in for the host app: a window holding a ViewGroup with the controls, each driven
	/// through the iOS stand-in as a user would, printing what the controls report.
	/// </summary>
	static class Program
	{
		static void Main ()
		{
			var window = new UIView (UIScreen.MainScreen.Bounds);
			var root = new ViewGroup { Width = 375, Height = 667 };
			window.AddSubview (root.RealView);
			ShowPages (root);
		}

		static void ShowPages (ViewGroup root)
		{
			var pages = new HorizontalPages { Width = 375, Height = 200, TCBJ = 20, JMBJ = 20 };
			root.AddChidren (pages);
			for (int i = 0; i < 3; i++) {
				pages.AddChidren (new ViewGroup ());
			}
			pages.PageChange += (view, index) => Console.WriteLine ("Pages: PageChange {0}", index);
			pages.PageIndex = 2;
			NSRunLoop.RunMainLoop ();
			var scrollView = (UIScrollView)pages.RealView.Subviews [0];
			foreach (var dx in new [] { -40, 40 }) {
				scrollView.Drag (dx, true);
				NSRunLoop.RunMainLoop ();
				Console.WriteLine ("Pages: a swipe of {0} points lands on page {1}", dx, pages.PageIndex);
			}
			pages.RemoveAt (2);
			NSRunLoop.RunMainLoop ();
			Console.WriteLine ("Pages: page 2 removed, {0} pages left, on page {1}", pages.ChildrenCount, pages.PageIndex);
		}
	}
}
