// Stand-in for iOS's UIKit DraggingEventArgs: whether the scroll view decelerates after a drag.
using System;

namespace UIKit
{
	public class DraggingEventArgs : EventArgs
	{
		public DraggingEventArgs (bool decelerate)
		{
			Decelerate = decelerate;
		}

		public bool Decelerate { get; }
	}
}
