/*
 * Converts epoch milliseconds to DateTime and formats how long ago a UTC time was as an English
 * phrase, rounding years and months up.
 */
using System;
using UnityEngine;

namespace BridaFen.Chat.Infrastructure
{
    public class DateTimeUtil
    {
        public DateTimeUtil ()
        {
        }
        /// <summary>
        /// Has DateTimeKind.Unspecified; GetTimeElapsed treats its input as UTC, since it subtracts
        /// it from the current UTC time.
        /// </summary>
        public static DateTime epochTime = new DateTime (1970, 1, 1, 0, 0, 0);
        
        public static DateTime CreateDateTimeFromMillisecs (long millisecs)
        {
            TimeSpan ts = TimeSpan.FromMilliseconds (millisecs);
            DateTime date = epochTime.Add(ts);
            return date;
        }
        
        public static DateTime DateTimeNow ()
        {
            return System.DateTime.Now.ToUniversalTime ();
        }
        /// <summary>
        /// Expects a UTC time. Partial years and months round up: 400 days gives "about 2 years
        /// ago" and 45 days gives "about 2 months ago", while exactly 365 days gives "about 13
        /// months ago".
        /// </summary>
        public static string GetTimeElapsed (DateTime mDateTime)
        {
            TimeSpan ts = System.DateTime.Now.ToUniversalTime () - mDateTime;
            int Years, Mnths;
            if (ts.Days > 365)
            {
                Years = ts.Days / 365;

                if (ts.Days % 365 != 0)
                    Years += 1;

                return string.Format ("about {0} {1} ago", Years, Years != 1 ? "years" : "year");
            }
            if (ts.Days > 30)
            {
                Mnths = ts.Days / 30;

                if (ts.Days % 30 != 0)
                    Mnths += 1;
                
                return string.Format ("about {0} {1} ago", Mnths, Mnths != 1 ? "months" : "month");
            }
            if (ts.Days > 0)
            {
                return string.Format ("about {0} {1} ago", ts.Days, ts.Days != 1 ? "days" : "day");
            }
            if (ts.Hours > 0)
            {
                return string.Format ("about {0} {1} ago", ts.Hours, ts.Hours != 1 ? "hours" : "hour");
            }
            if (ts.Minutes > 0)
            {
                return string.Format ("about {0} {1} ago", ts.Minutes, ts.Minutes != 1 ? "minutes" : "minute");
            }
            if (ts.Seconds > 5)
            {
                return string.Format ("less than a minute ago");
            }
            // Also covers times in the future, whose negative seconds are at most 5.
            if (ts.Seconds <= 5)
            {
                return ("just now");
            }
            
            return string.Empty;
        }
    }

}
