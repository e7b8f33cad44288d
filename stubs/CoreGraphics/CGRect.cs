// Stand-in for iOS's CoreGraphics CGRect.
namespace CoreGraphics
{
	public record struct CGRect (nfloat X, nfloat Y, nfloat Width, nfloat Height)
	{
		public CGSize Size {
			get { return new CGSize (Width, Height); }
		}

		public nfloat Right {
			get { return X + Width; }
		}
	}
}
