/*
 * Wraps a native UITextView subclass, MyEditTextView, which carries a placeholder label as a
 * subview and acts as its own delegate. Setters on EditTextView turn packed ARGB colors, font
 * size, alignment and focus into calls on that native view. Native callbacks come back through a
 * weak reference and are raised as the public TextChangeEventHandler, FoucsChanged,
 * EditorEnterAction and KeyEventAction delegates. The placeholder is visible only while the text
 * is empty, whether the text changes through the Text setter or through typing. The static
 * Instance field holds whichever view most recently began editing.
 */
using System;
using FoundationIOS = global::Foundation;
using UIKitIOS = global::UIKit;

namespace Shared
{
	public class EditTextView:View
	{
		private MyEditTextView iosUITextView {
			get {
				return uiView as MyEditTextView;
			}
			set {
				this.uiView = value;
			}
		}
		public float TextSize{
			get{ return (float)iosUITextView.Font.PointSize;}
			set{ 
				// The placeholder label gets the same system font size, so placeholder and typed
				// text line up.
				iosUITextView.Font = UIKitIOS.UIFont.SystemFontOfSize (value);
				iosUITextView.placeholderUILabel.Font = UIKitIOS.UIFont.SystemFontOfSize (value);
			}
		}


		public bool IsFirstResponder {
			get{ return iosUITextView.IsFirstResponder;}
			set{ 
				if (value) {
					iosUITextView.BecomeFirstResponder ();
				} else {
					iosUITextView.ResignFirstResponder ();
				} 
			}
		}

		private int textID;
		public int TextID {
			get {
				return textID;
			}

			set {
				textID = value;
				// Goes through the Text setter, so the localized string also updates placeholder
				// visibility and raises TextChangeEventHandler.
				Text = Language.StringByID (TextID);
			}
		}

		/// <summary>
		/// Starts as a single space. The native label only receives text once PlaceholderText is
		/// assigned.
		/// </summary>
		private string _placeholderText = " ";

		public string PlaceholderText {
			get {
				return _placeholderText;
			}

			set {
				_placeholderText = value;
				iosUITextView.placeholderUILabel.Text = _placeholderText;
			}
		}


		public override bool Enable {
			get {
				return true;
			}
			set {
				
			}
		}

		private UIKitIOS.UIColor _placeholderTextUIColor;
		uint placeholderTextColor;

		public uint PlaceholderTextColor {
			get {
				return placeholderTextColor;
			} 
			set {
				placeholderTextColor = value;
				// Same 0xAARRGGBB unpacking as the other colors. For example, 0x80FFFFFF gives
				// white with alpha 128.
				byte r = (byte)(placeholderTextColor / 256 / 256 % 256);
				byte g = (byte)(placeholderTextColor / 256 % 256);
				byte b = (byte)(placeholderTextColor % 256);
				byte a = (byte)(placeholderTextColor / 256 / 256 / 256 % 256);
				var color = UIKitIOS.UIColor.FromRGBA (r,g,b,a);
				_placeholderTextUIColor = color;
				iosUITextView.placeholderUILabel.TextColor = _placeholderTextUIColor;
			}
		}
		public bool SecureTextEntry {
			get { return iosUITextView.SecureTextEntry; }
			set { iosUITextView.SecureTextEntry = value; }
		}

			
		public EditTextView ()
		{
			// The native view must exist before TextSize is set, because that setter reads its
			// Font and its placeholder label.
			iosUITextView = new MyEditTextView (this);
			TextSize  = Application.FontSize;
		}
		public static EditTextView Instance;
		public override void Refresh ()
		{
			base.Refresh ();
			// Re-runs the IsSelected setter so the background is painted from the stored state.
			// This matters if that setter returned early while IsCanRefresh was false.
			IsSelected = isSelected;
		}
		public string Text {
			get {
				return iosUITextView.Text;
			}
			set {
				iosUITextView.Text = value;
				// A programmatic assignment also raises TextChangeEventHandler. Typing raises it
				// from the native textViewDidChange callback instead.
				iosUITextView.placeholderUILabel.Hidden = iosUITextView.Text.Length != 0;
				TextChangeEventHandler?.Invoke (this, value);
			}
		}
        uint textColor;
        public uint TextColor {
			get {
				return textColor;
			}
			set {
				textColor = value;
                byte r = (byte)(textColor / 256 / 256 % 256);
                byte g = (byte)(textColor / 256 % 256);
                byte b = (byte)(textColor % 256);
                byte a = (byte)(textColor / 256 / 256 / 256 % 256);
                var color = UIKitIOS.UIColor.FromRGBA (r,g,b,a);
				iosUITextView.TextColor = color;
			}
		}
		bool isSelected;
		public bool IsSelected {
			get {
				return isSelected;
			}
			set {
				isSelected = value;
				// The flag is stored before this check, so a later Refresh can apply the color
				// that was skipped here.
				if (!IsCanRefresh) {
					return;
				}
				if (isSelected) {
                    // The background is unpacked from SelectedBackgroundColor or BaseView
                    // BackgroundColor with the same 0xAARRGGBB layout used elsewhere.
                    byte r = (byte)(SelectedBackgroundColor / 256 / 256 % 256);
                    byte g = (byte)(SelectedBackgroundColor / 256 % 256);
                    byte b = (byte)(SelectedBackgroundColor % 256);
                    byte a = (byte)(SelectedBackgroundColor / 256 / 256 / 256 % 256);
                    var color = UIKitIOS.UIColor.FromRGBA (r, g, b, a);
					iosUITextView.BackgroundColor = color;
				} else {
                    byte r = (byte)(BackgroundColor / 256 / 256 % 256);
                    byte g = (byte)(BackgroundColor / 256 % 256);
                    byte b = (byte)(BackgroundColor % 256);
                    byte a = (byte)(BackgroundColor / 256 / 256 / 256 % 256);
                    var color = UIKitIOS.UIColor.FromRGBA (r, g, b, a);
					iosUITextView.BackgroundColor = color;
				}
			}
		}
        public uint SelectedBackgroundColor {
			get;
			set;
		}

		TextAlignment textAlignment = TextAlignment.Center;
		public TextAlignment TextAlignment {
			get{ return textAlignment;}
			set {
				textAlignment = value;
				// Values other than these three are stored in the field but leave the native
				// alignment unchanged.
				switch (value) {
					case TextAlignment.CenterLeft:
					iosUITextView.TextAlignment = UIKitIOS.UITextAlignment.Left;
					break;
					case TextAlignment.Center:
					iosUITextView.TextAlignment = UIKitIOS.UITextAlignment.Center;
						break;
					case TextAlignment.CenterRight:
						iosUITextView.TextAlignment = UIKitIOS.UITextAlignment.Right;
						break;
				}
			}
		}


		public string SelectedImagePath {
			get;
			set;
		}

		public string UnSelectedImagePath {
			get;
			set;
		}
		/// <summary>
		/// Same behaviour as IsFirstResponder: true requests keyboard focus and false releases it.
		/// </summary>
		public bool Foucs {
			get{ return  iosUITextView.IsFirstResponder;}
			set{ 
				if (value) {
					iosUITextView.BecomeFirstResponder ();
				} else {
					iosUITextView.ResignFirstResponder ();
				} 
			}
		}



		/// <summary>
		/// Native text view that owns the placeholder label, serves as its own UITextViewDelegate,
		/// and relays edits, Enter, Backspace, focus and touches to its EditTextView.
		/// </summary>
		class MyEditTextView: UIKitIOS.UITextView, UIKitIOS.IUITextViewDelegate,UIKitIOS.IUIScrollViewDelegate {

			public UIKitIOS.UILabel placeholderUILabel;
			[Weak]
			EditTextView EditTextView;
			internal Action EditorEnterAction;

			public MyEditTextView(EditTextView EditTextView)
			{
				this.EditTextView = EditTextView;
				TextColor = UIKitIOS.UIColor.White;
				// The width is taken from the frame at construction time.
				// InitIosPlaceholderUILabelWithHeight recomputes it later from the current width.
				placeholderUILabel = new UIKitIOS.UILabel (new CoreGraphics.CGRect (5, 0, Frame.Size.Width - 20, 40));
				// Zero lines lets a long placeholder wrap onto as many lines as fit.
				placeholderUILabel.Lines = 0;
				placeholderUILabel.TextColor = UIKitIOS.UIColor.Gray;


				AddSubview (placeholderUILabel);
				// Setting itself as delegate is what makes the exported textViewDidChange,
				// textViewDidBeginEditing and textViewDidEndEditing methods below get called.
				Delegate = this;
				// The internal action forwards to the owner's public EditorEnterAction, passing
				// the owner as the sender.
				EditorEnterAction += (() => {
					this.EditTextView?.EditorEnterAction?.Invoke (this.EditTextView);
				});
			}

			public override void MovedToSuperview ()
			{
				base.MovedToSuperview ();
				if (this.Superview == null) {
					RENVETOUtils.WriteLine ("从父控件中移除");
				} else {
					RENVETOUtils.WriteLine ("添加到父控件");
				}
			}

			public override void DeleteBackward ()
			{
				base.DeleteBackward ();
				// Backspace is reported to KeyEventAction as the string "Del" after UIKit has
				// applied it.
				EditTextView?.KeyEventAction ?.Invoke(EditTextView,"Del");
			}
			public override void InsertText (string text)
			{
				base.InsertText (text);
				// The newline is inserted by the base call first. Only an insert consisting of
				// exactly "\n" counts as Enter, so pasted text containing newlines does not
				// trigger it.
				if (text == "\n") {
					EditorEnterAction?.Invoke ();
				}
			}
			[FoundationIOS.Export("textViewDidChange:")]
			public void Changed(UIKitIOS.UITextView textView)
			{
				// Handlers see the text after the edit. The placeholder is then shown or hidden to
				// match.
				EditTextView?.TextChangeEventHandler?.Invoke (EditTextView,Text);
				// The Text setter updates the placeholder's visibility the same way.
				if (textView.Text.Length == 0) {
					placeholderUILabel.Hidden = false;
				} else {
					placeholderUILabel.Hidden = true;
				}
			}
			[FoundationIOS.Export("textViewDidBeginEditing:")]
			public void EditingStarted(UIKitIOS.UITextView textView)
			{
                // The static Instance is overwritten each time any EditTextView begins editing.
                Instance = EditTextView;
                EditTextView?.FoucsChanged?.Invoke (EditTextView,new FocusEventArgs(){Focus=true});
			}
			[FoundationIOS.Export("textViewDidEndEditing:")]
			public void EditingEnded(UIKitIOS.UITextView textView)
			{
				EditTextView?.FoucsChanged?.Invoke (EditTextView,new FocusEventArgs(){Focus=false});
			}


			public override void  TouchesBegan (FoundationIOS.NSSet touches, UIKitIOS.UIEvent evt)
			{
				// Only one touch from the set is forwarded, in this view's coordinates, tagged
				// with the matching EventActions value.
				EditTextView?.TouchEvent (EventActions.Down, (touches.AnyObject as UIKitIOS.UITouch).LocationInView (this));
			}
			public override void TouchesMoved (FoundationIOS.NSSet touches, UIKitIOS.UIEvent evt)
			{
				EditTextView?.TouchEvent (EventActions.Move, (touches.AnyObject as UIKitIOS.UITouch).LocationInView (this));
			}
			public override void TouchesEnded (FoundationIOS.NSSet touches, UIKitIOS.UIEvent evt)
			{
				EditTextView?.TouchEvent (EventActions.Up, (touches.AnyObject as UIKitIOS.UITouch).LocationInView (this));
			}
			public override void TouchesCancelled (FoundationIOS.NSSet touches, UIKitIOS.UIEvent evt)
			{
				EditTextView?.TouchEvent (EventActions.Cancel, (touches.AnyObject as UIKitIOS.UITouch).LocationInView (this));
			}
		}
		public System.Action<View,FocusEventArgs> FoucsChanged;

		/// <summary>
		/// Resets the placeholder to x 5, y 0 and the given height, with a width 20 less than the
		/// text view's current width. Call it after the view's size is known.
		/// </summary>
		public void InitIosPlaceholderUILabelWithHeight(int height)
		{
			var frame = iosUITextView.placeholderUILabel.Frame;
			frame.X = 5;
			frame.Y = 0;
			frame.Height = height;
			frame.Width = iosUITextView.Frame.Size.Width - 20;
			iosUITextView.placeholderUILabel.Frame = frame;
		}
		public System.Action<View,string> TextChangeEventHandler;
		public Action<View> EditorEnterAction;
		public Action<View,string> KeyEventAction;
		public void HideSoftInput()
		{
			// Resigning first responder dismisses the keyboard.
			Foucs = false;
		}
	}
}
