/*
 * Tests EditTextView through its native UITextView, whose first subview is the placeholder label.
 * The tests cover text set from code, typing, string IDs, placeholder look, alignment, selected
 * background, focus hand-over, key reports, touches and attach logging. The constructor subscribes
 * to text changes for every test, adding each new text and a semicolon to changes, so an expected
 * string lists the texts in order.
 */
using System;
using System.IO;
using CoreGraphics;
using Foundation;
using Shared;
using UIKit;
using Xunit;

namespace Tests
{
	public class EditTextViewTests
	{
		readonly ViewGroup root = new ViewGroup ();
		readonly EditTextView edit = new EditTextView { X = 10, Y = 20, Width = 300, Height = 40 };
		string changes = "";

		UITextView TextView {
			get { return (UITextView)edit.RealView; }
		}

		UILabel Placeholder {
			get { return (UILabel)TextView.Subviews [0]; }
		}

		public EditTextViewTests ()
		{
			edit.TextChangeEventHandler += (view, text) => changes += text + ";";
		}

		[Fact]
		public void TextAndTypingRaiseTheChangeAndTypingTogglesThePlaceholder ()
		{
			// The texts reported are set, empty, a and empty again, and the placeholder is hidden
			// whenever there is text, whether it was set by code or typed.
			edit.Text = "set";
			Assert.True (Placeholder.Hidden);
			edit.Text = "";
			Assert.False (Placeholder.Hidden);
			TextView.InsertText ("a");
			Assert.True (Placeholder.Hidden);
			TextView.DeleteBackward ();
			Assert.False (Placeholder.Hidden);
			Assert.Equal ("set;;a;;", changes);
		}

		[Fact]
		public void TextIDTakesItsTextFromTheStringsFile ()
		{
			edit.TextID = 2;
			Assert.Equal ("Kitchen", edit.Text);
			// An ID with no string gives empty text, which is still reported as a change.
			edit.TextID = 99;
			Assert.Equal ("", edit.Text);
			Assert.Equal ("Kitchen;;", changes);
		}

		[Fact]
		public void ThePlaceholderTakesItsTextColourAndHeight ()
		{
			edit.PlaceholderText = "Name";
			edit.PlaceholderTextColor = 0x80336699;
			edit.InitIosPlaceholderUILabelWithHeight (30);
			Assert.Equal ("Name", Placeholder.Text);
			Assert.Equal (UIColor.FromRGBA (0x33, 0x66, 0x99, 0x80), Placeholder.TextColor);
			Assert.Equal (new CGRect (5, 0, 280, 30), Placeholder.Frame);
		}

		[Fact]
		public void TheLookReachesTheTextView ()
		{
			edit.TextSize = 18;
			edit.TextColor = 0xFF0000FF;
			edit.SecureTextEntry = true;
			Assert.Equal (18, edit.TextSize);
			Assert.Equal (18, (double)Placeholder.Font.PointSize);
			Assert.Equal (UIColor.FromRGBA (0, 0, 0xFF, 0xFF), TextView.TextColor);
			Assert.True (TextView.SecureTextEntry);

			edit.TextAlignment = TextAlignment.CenterRight;
			Assert.Equal (UITextAlignment.Right, TextView.TextAlignment);
			edit.TextAlignment = TextAlignment.TopLeft;
			Assert.Equal (UITextAlignment.Right, TextView.TextAlignment);
			Assert.Equal (TextAlignment.TopLeft, edit.TextAlignment);
		}

		[Fact]
		public void TheSelectedStateIsStoredUntilAttachedThenShown ()
		{
			edit.BackgroundColor = 0xFF000001;
			edit.SelectedBackgroundColor = 0xFF000002;
			edit.IsSelected = true;
			// Before the view is attached, IsSelected is kept but the normal background shows;
			// attaching applies the selected colour.
			Assert.Equal (UIColor.FromRGBA (0, 0, 1, 0xFF), TextView.BackgroundColor);

			root.AddChidren (edit);
			Assert.Equal (UIColor.FromRGBA (0, 0, 2, 0xFF), TextView.BackgroundColor);
			edit.IsSelected = false;
			Assert.Equal (UIColor.FromRGBA (0, 0, 1, 0xFF), TextView.BackgroundColor);
		}

		[Fact]
		public void FocusMovesBetweenTextViewsAndIsReported ()
		{
			var other = new EditTextView ();
			var focus = "";
			edit.FoucsChanged += (view, e) => focus += "edit " + e.Focus + ";";
			other.FoucsChanged += (view, e) => focus += "other " + e.Focus + ";";

			edit.Foucs = true;
			// EditTextView.Instance is shared by all views and holds the one with focus; making
			// other first responder takes focus from edit, and HideSoftInput drops it.
			Assert.Same (edit, EditTextView.Instance);
			other.IsFirstResponder = true;
			Assert.Same (other, EditTextView.Instance);
			Assert.False (edit.IsFirstResponder);
			other.HideSoftInput ();
			Assert.Equal ("edit True;edit False;other True;other False;", focus);
		}

		[Fact]
		public void DeleteAndReturnAreReported ()
		{
			var keys = "";
			edit.KeyEventAction += (view, key) => keys += key + " after " + edit.Text + ";";
			edit.EditorEnterAction += view => keys += "enter;";
			edit.Text = "ab";
			// The Del key is reported after the character is removed, so the handler sees a; a
			// typed newline is reported as Return through EditorEnterAction.
			TextView.DeleteBackward ();
			TextView.InsertText ("\n");
			Assert.Equal ("Del after a;enter;", keys);
		}

		[Fact]
		public void TouchesReachTheViewInItsOwnCoordinatesAndAttachingIsLogged ()
		{
			var log = new StringWriter ();
			var console = Console.Out;
			// Output is captured, then restored before the assertion; each attach and each detach
			// writes one fixed line.
			Console.SetOut (log);
			root.AddChidren (edit);
			root.RemoveAll ();
			root.AddChidren (edit);
			Console.SetOut (console);
			Assert.Equal ("添加到父控件\n从父控件中移除\n添加到父控件\n", log.ToString ());

			var touches = "";
			edit.TouchEventAction += (view, action, point) => touches += action + " " + point.X + "," + point.Y + ";";
			var touch = new NSSet (new UITouch (new CGPoint (15, 27)));
			// The touch at 15, 27 reaches the handler relative to the view at 10, 20, so it
			// arrives as 5, 7, once for each phase.
			TextView.TouchesBegan (touch, null);
			TextView.TouchesMoved (touch, null);
			TextView.TouchesEnded (touch, null);
			TextView.TouchesCancelled (touch, null);
			Assert.Equal ("Down 5,7;Move 5,7;Up 5,7;Cancel 5,7;", touches);
		}
	}
}
