// Stand-in for the Timer class of PascalABC.NET's Timers unit, which no package registry serves.
// Calls the action on the window's thread every interval, through a Windows Forms timer.
using System;

namespace Timers
{
    public class Timer
    {
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public Timer(int milliseconds, Action action)
        {
            timer.Interval = milliseconds;
            timer.Tick += (sender, e) => action();
        }

        public void Start()
        {
            timer.Start();
        }
    }
}
