// Stand-in for iOS's main run loop: what iOS would run on its next turn waits here until the
// app (the example or a test) calls RunMainLoop.
using System;
using System.Collections.Generic;

namespace Foundation
{
	public static class NSRunLoop
	{
		static readonly Queue<Action> pending = new Queue<Action> ();

		internal static void Post (Action action)
		{
			pending.Enqueue (action);
		}

		/// <summary>
		/// One turn of the main loop: runs what was posted before it, in order.
		/// </summary>
		public static void RunMainLoop ()
		{
			for (var count = pending.Count; 0 < count; count--) {
				pending.Dequeue () ();
			}
		}
	}
}
