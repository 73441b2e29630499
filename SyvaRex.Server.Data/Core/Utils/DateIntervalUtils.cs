/*
 * Moves a DateInterval one period forward or back, with a null-aware difference test alongside. A
 * shift treats the interval as a calendar month or year when its ends fit one, and otherwise keeps
 * its length. The new interval abuts the given one, starting or ending one millisecond or one
 * second away. Both shift methods call IsMonthInterval and, only if that fails, IsYearInterval.
 * Each of these overwrites the given interval's ToDate with a copy cut to whole seconds, so
 * callers see their interval changed. The shift methods cast both ends to DateTime, so a null end
 * throws.
 */
using System;
using log4net;
using SyvaRex.Server.Data.Core.Components;

namespace SyvaRex.Server.Data.Core.Utils
{
    public class DateIntervalUtils
    {
        private static readonly ILog _Log = LogManager.GetLogger(typeof(DateIntervalUtils));

        public static DateInterval FindNextInterval(DateInterval dateInterval)
        {
            long actualToDateTicks;
            DateTime toDate = (DateTime)dateInterval.ToDate;
            // Cuts ToDate to whole seconds and starts the next interval one second later, so
            // ToDate values of 23:59:59.999 and 23:59:59.000 both give a start of 00:00:00 the
            // next day.
            DateTime actualToDate = new DateTime(toDate.Year, toDate.Month, toDate.Day, toDate.Hour,
                toDate.Minute, toDate.Second, 0);

            if (actualToDate.Millisecond == 999)
                actualToDateTicks = actualToDate.AddMilliseconds(1).Ticks;
            else
                actualToDateTicks = actualToDate.AddMilliseconds(1000).Ticks;

            long toDateTicks;
            if (IsMonthInterval(dateInterval))
            {
                DateTime actualToDateTime = new DateTime(actualToDateTicks);
                // The start has no milliseconds, so one millisecond is taken off: a start at
                // midnight on the 1st ends at 23:59:59.999 on that month's last day.
                DateTime toDateTime = actualToDateTime.AddMonths(1);
                if (toDateTime.Millisecond == 0)
                {
                    toDateTime = toDateTime.AddMilliseconds(-1);
                }
                else
                {
                    toDateTime = toDateTime.AddMilliseconds(-1000);
                }
                toDateTicks = toDateTime.Ticks;
            }
            else if (IsYearInterval(dateInterval))
            {
                DateTime actualToDateTime = new DateTime(actualToDateTicks);
                // Same as the month case with a year added: a start at midnight on the year's
                // first day ends at 23:59:59.999 on its last day.
                DateTime toDateTime = actualToDateTime.AddYears(1);
                if (toDateTime.Millisecond == 0)
                {
                    toDateTime = toDateTime.AddMilliseconds(-1);
                }
                else
                {
                    toDateTime = toDateTime.AddMilliseconds(-1000);
                }
                toDateTicks = toDateTime.Ticks;
            }
            else
            {
                // IsMonthInterval and IsYearInterval have already cut the interval's ToDate to
                // whole seconds, so the length added is the ToDate read above minus FromDate.
                toDateTicks = actualToDateTicks + toDate.Ticks - ((DateTime)dateInterval.FromDate).Ticks;
            }

            // For a plain interval, FromDate 08:00:00.000 and ToDate 08:59:59.999 yield
            // 09:00:00.000 to 09:59:59.999.
            return new DateInterval(new DateTime(actualToDateTicks),
                new DateTime(toDateTicks));
        }

        //vrati true ako je dan interval mesecnog intervala
        //izvrsava se promena date intervala u odnosu na objekat koji se dobija kao parametar
        private static bool IsMonthInterval(DateInterval dateInterval)
        {
            // The expected end is FromDate plus a month minus a millisecond, cut to whole seconds.
            // The test therefore ignores ToDate's milliseconds: an end of 23:59:59.000 or
            // 23:59:59.999 on the month's last day both match a start at midnight on the 1st.
            DateTime fromDate = new DateTime(((DateTime)dateInterval.FromDate).Ticks);
            DateTime testToDate = fromDate.AddMonths(1);
            testToDate = testToDate.AddMilliseconds(-1);
            testToDate = new DateTime(testToDate.Year,testToDate.Month,testToDate.Day,testToDate.Hour,testToDate.Minute,testToDate.Second,0);

            DateTime toDate = (DateTime)dateInterval.ToDate;

            // Writes the cut value back into the caller's interval rather than into a local copy.
            dateInterval.ToDate = new DateTime(toDate.Year, toDate.Month, toDate.Day, toDate.Hour, toDate.Minute, toDate.Second, 0);

            return testToDate.Equals(dateInterval.ToDate);
        }

        //vrati true ako je dan interval godisnji interval
        //izvrsava se promena date intervala u odnosu na objekat koji se dobija kao parametar
        private static bool IsYearInterval(DateInterval dateInterval)
        {
            // Year counterpart of IsMonthInterval, with the same cut and write-back of ToDate.
            DateTime fromDate = new DateTime(((DateTime)dateInterval.FromDate).Ticks);
            DateTime testToDate = fromDate.AddYears(1);
            testToDate = testToDate.AddMilliseconds(-1);
            testToDate = new DateTime(testToDate.Year,testToDate.Month,testToDate.Day,testToDate.Hour,testToDate.Minute,testToDate.Second,0);

            DateTime toDate = (DateTime)dateInterval.ToDate;

            dateInterval.ToDate = new DateTime(toDate.Year, toDate.Month, toDate.Day, toDate.Hour, toDate.Minute, toDate.Second, 0);

            return testToDate.Equals(dateInterval.ToDate);
        }


        public static DateInterval FindPreviousInterval(DateInterval dateInterval)
        {
            long actualFromDateTicks;
            long actualToDateTicks;
            // Read before the period checks cut ToDate to whole seconds.
            long givenToDateTicks = ((DateTime)dateInterval.ToDate).Ticks;

            if (IsMonthInterval(dateInterval))
            {
                DateTime actualFromDate = new DateTime(((DateTime)dateInterval.FromDate).Ticks);
                // The previous month starts a month before FromDate and ends just before it:
                // FromDate at midnight on the 1st gives the prior month's 1st at midnight to
                // 23:59:59.999 on its last day.
                DateTime orgFromDate = actualFromDate.AddMonths(-1);
                actualFromDateTicks = orgFromDate.Ticks;

                DateTime toDate = (DateTime)dateInterval.FromDate;
                DateTime actualToDate = new DateTime(toDate.Year, toDate.Month, toDate.Day, toDate.Hour, toDate.Minute, toDate.Second, toDate.Millisecond);

                // A FromDate with milliseconds, such as 00:00:00.500, ends the previous interval a
                // whole second earlier, at 23:59:59.500.
                if (actualToDate.Millisecond == 0)
                {
                    DateTime orgToDate = actualToDate.AddMilliseconds(-1);
                    actualToDateTicks = orgToDate.Ticks;
                }
                else
                {
                    DateTime orgToDate = actualToDate.AddMilliseconds(-1000);
                    actualToDateTicks = orgToDate.Ticks;
                }
            }
            else if (IsYearInterval(dateInterval))
            {

                DateTime actualFromDate = new DateTime(((DateTime)dateInterval.FromDate).Ticks);
                DateTime orgFromDate = actualFromDate.AddYears(-1);
                actualFromDateTicks = orgFromDate.Ticks;

                // Same end rule as the month case: one millisecond or one second before FromDate.
                DateTime toDate = (DateTime)dateInterval.FromDate;
                DateTime actualToDate = new DateTime(toDate.Year, toDate.Month, toDate.Day, toDate.Hour, toDate.Minute, toDate.Second, toDate.Millisecond);

                if (actualToDate.Millisecond == 0)
                {
                    DateTime orgToDate = actualToDate.AddMilliseconds(-1);
                    actualToDateTicks = orgToDate.Ticks;
                }
                else
                {
                    DateTime orgToDate = actualToDate.AddMilliseconds(-1000);
                    actualToDateTicks = orgToDate.Ticks;
                }
            }
            else
            {
                // For FromDate 09:00:00.000 and ToDate 09:59:59.999, the end becomes 08:59:59.999
                // and the start 08:00:00.000.
                DateTime toDate = (DateTime)dateInterval.FromDate;
                DateTime actualToDate = new DateTime(toDate.Year, toDate.Month, toDate.Day, toDate.Hour, toDate.Minute, toDate.Second, toDate.Millisecond);

                if (actualToDate.Millisecond == 0)
                {
                    DateTime orgToDate = actualToDate.AddMilliseconds(-1);
                    actualToDateTicks = orgToDate.Ticks;
                }
                else
                {
                    DateTime orgToDate = actualToDate.AddMilliseconds(-1000);
                    actualToDateTicks = orgToDate.Ticks;
                }

                // The length comes from ToDate as given, with its milliseconds.
                actualFromDateTicks = actualToDateTicks
                    - (givenToDateTicks - ((DateTime)dateInterval.FromDate).Ticks);
            }

            return new DateInterval(new DateTime(actualFromDateTicks),
                new DateTime(actualToDateTicks));
        }

        //method for comparison of two date intervals, also treats null values
        public static bool DateIntervalsDiffer(DateInterval dateInterval1, DateInterval dateInterval2)
        {
            // A missing interval equals one whose ends are both null, so null against (null, null)
            // gives false and null against (FromDate set, null) gives true. Two non-null intervals
            // use DateInterval's Equals.
            if (dateInterval1 == null)
            {
                if (dateInterval2 == null)
                {
                    return false;
                }
                else
                {
                    return ((dateInterval2.FromDate != null) || (dateInterval2.ToDate != null));
                }
            }
            else if (dateInterval2 == null)
            {
                return ((dateInterval1.FromDate != null) || (dateInterval1.ToDate != null));
            }
            return !dateInterval1.Equals(dateInterval2);
        }
    }
}
