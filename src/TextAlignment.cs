/*
 * Nine placements combining top, centre or bottom with left, centre or right.
 */
namespace Shared
{
	public enum TextAlignment
	{
		TopLeft,
		TopCenter,
		TopRight,
		CenterLeft,
		Center,
		CenterRight,
		BottomLeft,
		BottomCenter,
		BottomRight,
	}
}
