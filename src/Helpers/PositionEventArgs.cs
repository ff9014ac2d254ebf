using System;

namespace Bubble.Helpers
{
    // One accelerometer reading per axis, in the platform's units (m/s² on Android, g on iOS).
    public class PositionEventArgs : EventArgs
    {
        public double XValue { get; set; }
        public double YValue { get; set; }
    }
}
