using UIKitIOS = global::UIKit;

namespace Shared
{
	/// <summary>
	/// App-wide sizes. Layouts are given in points of a design canvas DesignWidth wide.
	/// </summary>
	public static class Application
	{
		const int DesignWidth = 1080;

		public static float FontSize { get; set; } = 14;

		public static int GetRealWidth (int width)
		{
			return (int)(width * UIKitIOS.UIScreen.MainScreen.Bounds.Width / DesignWidth);
		}
	}
}
