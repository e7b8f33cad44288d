// Stand-in for iOS's Foundation NSSet: holds the touches of a touch event.
namespace Foundation
{
	public class NSSet : NSObject
	{
		readonly NSObject [] objects;

		public NSSet (params NSObject [] objects)
		{
			this.objects = objects;
		}

		public NSObject AnyObject {
			get { return objects.Length == 0 ? null : objects [0]; }
		}
	}
}
