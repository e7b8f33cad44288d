// Stand-in for iOS's UIKit UIImage: an image file that was found. Nothing is decoded.
using System.IO;
using Foundation;

namespace UIKit
{
	public class UIImage : NSObject
	{
		/// <summary>
		/// Null when there is no file to read, as on iOS.
		/// </summary>
		public static UIImage FromFile (string filename)
		{
			return File.Exists (filename) ? new UIImage () : null;
		}
	}
}
