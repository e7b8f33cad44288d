// Stand-in for iOS's Foundation NSObject, the base of the native types.
namespace Foundation
{
	public class NSObject
	{
	}
}
