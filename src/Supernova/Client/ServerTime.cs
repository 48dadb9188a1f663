/*
 * Holds the difference between the server clock and the device's UTC clock, set from server Unix
 * timestamps, and derives current server time and Unix time from it. Day counting shifts that time
 * back by a configurable day start so a server day can roll over at an hour other than midnight
 * UTC. SetDayStartOffset must be called before reading Day or DayTimeLeft, or they throw.
 */
using System;


namespace BridaFen.Supernova.Client
{
    public class ServerTime
    {
        public static DateTime Epoc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc); // NOTE: DateTimeKind.UTCを付けないとToUnixTimestampを呼んだ時の結果が異なる。

        /// <summary>
        /// Positive when the server clock is ahead of the device; zero until the first
        /// SetTimestamp.
        /// </summary>
        public static TimeSpan ServerTimeOffset { get; private set; }

        static bool DayStartIsSet = false;

        public static void SetTimestamp(long timestamp)
        {
            ServerTimeOffset = GetTimeDifference(timestamp);

        }

        public static TimeSpan GetTimeDifference(long timestamp)
        {
	        // A timestamp is whole seconds since the Unix epoch in UTC.
	        DateTime serverTime = Epoc.AddSeconds(timestamp);
	
            return serverTime - DateTime.UtcNow;
        }

        public static TimeSpan DayStartOffset { get; private set; }

        public static void SetDayStartOffset(int hours)
        {
            DayStartIsSet = true;
            DayStartOffset = TimeSpan.FromHours(hours);
        }
        
        
        static DateTime DayAdjustedTime
        {
            get 
            {
                if (!DayStartIsSet) {
                    throw new Exception("Must ServerTime.SetDayStartOffset to use ServerTime.Day* functionality");
                }

                // With a 5-hour day start, 04:00 UTC server time still counts as the previous day.
                return CurrentServerTimeUTC.Add(-DayStartOffset);
            }
        }
        
        static TimeSpan DayAdjustedTimeSinceEpoc
        {
            get 
            {
                return DayAdjustedTime - Epoc;
            }
        }

        // how many days since epoc, offset by DayStartOffset
        //
        public static int Day
        {
            get
            {
                // Days truncates, so 10.75 days since the epoch is day 10.
                return DayAdjustedTimeSinceEpoc.Days;
            }
        }

        public static TimeSpan DayTimeLeft
        {
            get
            {
                // At 10.25 adjusted days Day is 10, tomorrow is 11 days, and 0.75 days (18 hours)
                // remain.
                var tomorrow = TimeSpan.FromDays(Day + 1);
                var timeLeft = tomorrow - DayAdjustedTimeSinceEpoc;

                return timeLeft;
            }
        }

        public static DateTime CurrentServerTimeUTC
        {
            get
            {
                // Device UTC now shifted by the offset from the last SetTimestamp.
                return DateTime.Now.ToUniversalTime() + ServerTimeOffset;
            }
        }

        /// <summary>
        /// Gets the current time as the number of seconds since the Unix epoch.
        /// </summary>
        public static long CurrentServerUnixTime
        {
            get
            {
                return (long)(CurrentServerTimeUTC - Epoc).TotalSeconds;
            }
        }

        public static DateTime CurrentLocalTime
        {
            get
            {
                // Local wall clock shifted by the server offset.
                return DateTime.Now + ServerTimeOffset;
            }
        }

        public static long CurrentLocalTimeUnixTime
        {
            get
            {
                // DateTime subtraction ignores Kind, so this differs from CurrentServerUnixTime by
                // the device's UTC offset.
                return (long)(CurrentLocalTime - Epoc).TotalSeconds;
            }
        }

        public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
        {
            return Epoc.AddSeconds(unixTimeStamp);
        }
    }

}
