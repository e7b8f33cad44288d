// Stand-in for iOS's CoreGraphics CGAffineTransform: the matrix [xx yx; xy yy; x0 y0].
namespace CoreGraphics
{
	public record struct CGAffineTransform (nfloat xx, nfloat yx, nfloat xy, nfloat yy, nfloat x0, nfloat y0)
	{
		public static CGAffineTransform MakeIdentity ()
		{
			return MakeScale (1, 1);
		}

		public static CGAffineTransform MakeScale (nfloat sx, nfloat sy)
		{
			return new CGAffineTransform (sx, 0, 0, sy, 0, 0);
		}
	}
}
