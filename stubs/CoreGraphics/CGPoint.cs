// Stand-in for iOS's CoreGraphics CGPoint.
namespace CoreGraphics
{
	public record struct CGPoint (nfloat X, nfloat Y);
}
