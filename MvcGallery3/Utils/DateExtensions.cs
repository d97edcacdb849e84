using System;

namespace MvcGallery3.Utils
{
    public static class DateExtensions
    {
        public static DateTime Next(this DateTime startDate, int month, int day)
        {
            // Returns this year's month/day unless it is already past, then next year's. Example:
            // start March 10, month 2, day 1 gives February 1 of the following year. February 29
            // is looked for in leap years only.
            var year = startDate.Year;
            while ((month == 2 && day == 29 && !DateTime.IsLeapYear(year)) || new DateTime(year, month, day) < startDate)
                year++;
            var result = new DateTime(year, month, day);
            return result;
        }
    }
}
