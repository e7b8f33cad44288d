/*
 * Builds a screen-sized window that holds a 375 by 667 root ViewGroup and stacks three controls
 * down it. Each control is added to the root and given console handlers, then driven by calling
 * its native view's touch, text-input or scroll methods directly. Page changes are only reported
 * once NSRunLoop.RunMainLoop runs, so the main loop is run after each change before the page index
 * is printed.
 */
using System;
using CoreGraphics;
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
			ShowSeekBar (root);
		}

		static void ShowSeekBar (ViewGroup root)
		{
			var bar = new DiyImageSeekBar { Y = 320, Width = 375, Height = 40, SeekBarPadding = 20, ThumbImagePath = "thumb.png" };
			bar.MinValue = 16;
			bar.MaxValue = 30;
			bar.Progress = 20;
			bar.ProgressBarUnitSring = "°C";
			root.AddChidren (bar);
			bar.OnStartTrackingTouchEvent += (sender, start) => Console.WriteLine ("Seek bar: touch started");
			bar.OnProgressChangedEvent += (sender, progress) => Console.WriteLine ("Seek bar: progress {0}", progress);
			bar.OnStopTrackingTouchEvent += (sender, progress) => Console.WriteLine ("Seek bar: touch ended at {0}", progress);
			// The native bar turns the touch x into progress across the width less 20 at each end:
			// x 20 gives the minimum 16, x 160 gives 16 + 140 / 335 × 14 ≈ 21.9, rounded to 22,
			// and x 360 passes the end and is held at 30.
			var native = bar.RealView;
			native.TouchesBegan (new NSSet (new UITouch (new CGPoint (20, 340))), null);
			for (int x = 60; x <= 360; x += 100) {
				native.TouchesMoved (new NSSet (new UITouch (new CGPoint (x, 340))), null);
			}
			native.TouchesEnded (new NSSet (new UITouch (new CGPoint (360, 340))), null);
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
			// Focus then moves to note and back, so name reports true, false and true again while
			// note reports true then false.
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
			var pages = new HorizontalPages { TCBJ = 20, JMBJ = 20, Width = 375, Height = 200 };
			root.AddChidren (pages);
			for (int i = 0; i < 3; i++) {
				pages.AddChidren (new ViewGroup ());
			}
			pages.PageChange += (view, index) => Console.WriteLine ("Pages: PageChange {0}", index);
			pages.PageIndex = 2;
			NSRunLoop.RunMainLoop ();
			// The scroll view is the first subview of the pages' native view; a negative Drag
			// swipes towards the previous page and a positive one towards the next.
			var scrollView = (UIScrollView)pages.RealView.Subviews [0];
			foreach (var dx in new [] { -40, 40, 40 }) {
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
