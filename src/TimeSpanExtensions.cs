/*
 * Splits a TimeSpan's whole days into weeks and leftover days, so 17 days gives 2 weeks and 3
 * days.
 */
using System;

public static class TimeSpanExtensions
{
	const int DAYS_PER_WEEK = 7;

	public static int GetWeeks(this TimeSpan timeSpan)
	{
		return timeSpan.Days / DAYS_PER_WEEK;
	}

	public static int GetRemainingWeekDays(this TimeSpan timeSpan)
	{
		return timeSpan.Days - GetWeeks(timeSpan) * DAYS_PER_WEEK;
	}
}
