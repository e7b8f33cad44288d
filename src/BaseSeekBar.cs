/*
 * Throttles progress notifications: IsProgressChangeDelay returns true while fewer than DelayTime
 * milliseconds (300 by default) have passed since its last false result, and only a false result
 * restarts that timer.
 */
using System;
namespace Shared
{
    public class BaseSeekBar : View
    {
        public BaseSeekBar()
        {
        }
        public int ProgressChangeDelayTime
        {
            get
            {
                return DelayTime;
            }
            set
            {
                DelayTime = value;
            }
        }
        int DelayTime = 300;
		DateTime delayDateTime = DateTime.MinValue;
		public bool IsProgressChangeDelay()
		{
			if ((DateTime.Now - delayDateTime).TotalMilliseconds < DelayTime) {
				return true;
			}
			delayDateTime = DateTime.Now;
			return false;
		}
    }
}
