// Stand-in for iOS's CoreGraphics CGSize.
namespace CoreGraphics
{
	public record struct CGSize (nfloat Width, nfloat Height);
}
