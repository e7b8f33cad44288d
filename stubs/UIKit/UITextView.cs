// Stand-in for iOS's UIKit UITextView: text typed or deleted at its end, and the keyboard focus.
// Like the Objective-C runtime, it finds the delegate's methods by their [Export] selector.
using System.Linq;
using System.Reflection;
using Foundation;

namespace UIKit
{
	public class UITextView : UIScrollView
	{
		/// <summary>
		/// The one view that has the keyboard focus.
		/// </summary>
		static UITextView firstResponder;

		string text = "";

		public string Text {
			get { return text; }
			set { text = value ?? ""; }
		}

		public UIFont Font { get; set; }

		public UIColor TextColor { get; set; }

		public UITextAlignment TextAlignment { get; set; }

		public bool SecureTextEntry { get; set; }

		public IUITextViewDelegate Delegate { get; set; }

		public bool IsFirstResponder {
			get { return firstResponder == this; }
		}

		public bool BecomeFirstResponder ()
		{
			if (firstResponder != this) {
				firstResponder?.ResignFirstResponder ();
				firstResponder = this;
				Send ("textViewDidBeginEditing:");
			}
			return true;
		}

		public bool ResignFirstResponder ()
		{
			if (firstResponder == this) {
				firstResponder = null;
				Send ("textViewDidEndEditing:");
			}
			return true;
		}

		/// <summary>
		/// The user's typing, Return being "\n".
		/// </summary>
		public virtual void InsertText (string inserted)
		{
			if (inserted.Length != 0) {
				Text += inserted;
				Send ("textViewDidChange:");
			}
		}

		public virtual void DeleteBackward ()
		{
			if (text.Length != 0) {
				Text = text.Substring (0, text.Length - 1);
				Send ("textViewDidChange:");
			}
		}

		void Send (string selector)
		{
			var method = Delegate?.GetType ().GetMethods ().FirstOrDefault (m => m.GetCustomAttribute<ExportAttribute> ()?.Selector == selector);
			method?.Invoke (Delegate, new object [] { this });
		}
	}
}
