/*
 * Static helpers that subtract oldDate from newDate as a TimeSpan and read one part of it.
 */
using System;

namespace BridaFen.Pulse.Domain.TimeModule.Utils
{
    public class TimeUtils
    {
        public TimeUtils()
        {

        }

        public static int DaysBetweenDates(DateTime oldDate, DateTime newDate)
        {
            TimeSpan difference = newDate - oldDate;
            // Whole days, truncated toward zero and negative when newDate is earlier; -36 hours
            // gives -1.
            return difference.Days;
        }

        public static int HoursBetweenDates(DateTime oldDate, DateTime newDate)
        {
            TimeSpan difference = newDate - oldDate;
            // Hours is the hour component, not the total; a gap of 1 day 3 hours gives 3.
            return difference.Hours;
        }

        public static float SecondsBetweenDates(DateTime oldDate, DateTime newDate)
        {
            TimeSpan difference = newDate - oldDate;
            // Abs drops the direction, unlike the other two methods; 90 seconds either way gives
            // 90.
            double seconds = System.Math.Abs(difference.TotalSeconds);
            return Convert.ToSingle(seconds);
        }
    }
}
