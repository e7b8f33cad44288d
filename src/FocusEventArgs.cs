/*
 * Tells focus handlers whether the view gained or lost focus.
 */
using System;

namespace Shared
{
	public class FocusEventArgs : EventArgs
	{
		public bool Focus { get; set; }
	}
}
