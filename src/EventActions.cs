/*
 * Touch phases a control reports to its handlers: press, drag, release, cancel.
 */
namespace Shared
{
	public enum EventActions
	{
		Down,
		Move,
		Up,
		Cancel,
	}
}
