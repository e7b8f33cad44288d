// Stand-in for iOS's UIKit UIColor: red, green, blue and alpha, equal by value.
namespace UIKit
{
	public record UIColor (byte R, byte G, byte B, byte A)
	{
		public static readonly UIColor White = new UIColor (255, 255, 255, 255);
		public static readonly UIColor Gray = new UIColor (128, 128, 128, 255);

		public static UIColor FromRGBA (byte red, byte green, byte blue, byte alpha)
		{
			return new UIColor (red, green, blue, alpha);
		}
	}
}
