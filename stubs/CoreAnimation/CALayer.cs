// Stand-in for iOS's CoreAnimation CALayer: only its 3D transform.
namespace CoreAnimation
{
	public class CALayer
	{
		public CATransform3D Transform { get; set; } = CATransform3D.Identity;
	}
}
