using System;

namespace MvcGallery3.Utils
{
    public static class DateExtensions
    {
        public static DateTime Next(this DateTime startDate, int month, int day)
        {
            // Returns this year's month/day unless it is already past, then next year's. Example:
            // start March 10, month 2, day 1 gives February 1 of the following year.
            var result = new DateTime(startDate.Year, month, day);
            if (result < startDate)
                result = result.AddYears(1);
            return result;
        }
    }
}
