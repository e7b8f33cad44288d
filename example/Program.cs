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
			ShowText (root);
		}

		static void ShowText (ViewGroup root)
		{
			var name = new EditTextView { Y = 220, Width = 375, Height = 40, PlaceholderText = "Room name" };
			var note = new EditTextView { Y = 270, Width = 375, Height = 40 };
			root.AddChidren (name);
			root.AddChidren (note);
			name.TextChangeEventHandler += (view, text) => Console.WriteLine ("Text: changed to \"{0}\"", text);
			name.KeyEventAction += (view, key) => Console.WriteLine ("Text: key {0}", key);
			name.EditorEnterAction += view => Console.WriteLine ("Text: Return");
			name.FoucsChanged += (view, e) => Console.WriteLine ("Text: name focus {0}", e.Focus);
			note.FoucsChanged += (view, e) => Console.WriteLine ("Text: note focus {0}", e.Focus);
			name.TextID = 1;
			name.Foucs = true;
			var textView = (UITextView)name.RealView;
			textView.InsertText ("s");
			textView.InsertText ("\n");
			textView.DeleteBackward ();
			note.Foucs = true;
			name.Foucs = true;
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
