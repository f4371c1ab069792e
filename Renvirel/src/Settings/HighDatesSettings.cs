/*
 * Classifies calendar days as workdays, weekends or listed high dates, using three in-code lists.
 * Static high dates are compared by month and day only, so they repeat every year. Dinamic high
 * dates and extraordinary workdays are compared by full date. IsWorkday combines these checks, and
 * GetDayType builds on IsWorkday to pick the remaining category.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renvirel.Settings
{
    public static class HighDatesSettings
    {
        /// <summary>
        /// Only the Month and Day of these entries are used, so the year they are written with has
        /// no effect.
        /// </summary>
        private static List<DateTime> staticHighDates = new List<DateTime>()
        {
            //ev-ciklikus
            new DateTime(2013, 1, 1),
            new DateTime(2013, 3, 15),
            new DateTime(2013, 5, 1),
            new DateTime(2013, 8, 20),
            new DateTime(2013, 10, 23),
            new DateTime(2013, 11, 1),
            new DateTime(2013, 12, 24),
            new DateTime(2013, 12, 25),
            new DateTime(2013, 12, 26),
        };

        /// <summary>
        /// These are matched with List.Contains, so each entry counts only in its own year. A date
        /// in any year not listed here is never a dinamic high date.
        /// </summary>
        private static List<DateTime> dinamicHighDates = new List<DateTime>()
        {
            //2013
            new DateTime(2013, 3, 31),
            new DateTime(2013, 4, 1),
            new DateTime(2013, 5, 19),
            new DateTime(2013, 5, 20),
            new DateTime(2013, 8, 19),
            new DateTime(2013, 12, 27),

            //2014
            new DateTime(2014, 4, 20),
            new DateTime(2014, 4, 21),
            new DateTime(2014, 5, 2),
            new DateTime(2014, 6, 8),
            new DateTime(2014, 6, 9),
            new DateTime(2014, 10, 24),
            
            //2015
            new DateTime(2015, 1, 1),
            new DateTime(2015, 1, 2),
            new DateTime(2015, 4, 5),
            new DateTime(2015, 4, 6),
            new DateTime(2015, 5, 24),
            new DateTime(2015, 5, 25),
            new DateTime(2015, 8, 21),
            
            //2016
            new DateTime(2016, 3, 14),
            new DateTime(2016, 3, 28),
            new DateTime(2016, 5, 16),
            new DateTime(2016, 10, 31),
            new DateTime(2016, 11, 1),
        };


        /// <summary>
        /// A listed day counts as a workday even when it falls on a weekend or a high date, because
        /// this check overrides both others in IsWorkday.
        /// </summary>
        private static List<DateTime> extraordinaryWorkdays = new List<DateTime>()
        {
            //2013
            new DateTime(2013, 8, 24),
            new DateTime(2013, 12, 7),
            new DateTime(2013, 12, 21),

            //2014
            new DateTime(2014, 5, 10),
            new DateTime(2014, 10, 18),
            new DateTime(2014, 12, 13),

            //2016
            new DateTime(2016, 3, 5),
            new DateTime(2016, 10, 15),
        };

        public static bool IsWorkday(DateTime date)
        {
            // The time of day is dropped because the lists hold midnight values, and Contains
            // compares the full DateTime including the time.
            DateTime onlyDay = date.Date;
            // A Saturday listed in extraordinaryWorkdays returns true here, while an unlisted
            // Saturday returns false.
            return (!IsWeekend(onlyDay) && !IsHighDate(onlyDay)) || IsExtraordinaryWorkday(onlyDay);
        }

        private static bool IsExtraordinaryWorkday(DateTime day)
        {
            return extraordinaryWorkdays.Contains(day);
        }

        private static bool IsHighDate(DateTime day)
        {
            return IsStaticHighDate(day) || IsDinamicHighDate(day);
        }

        public static bool IsStaticHighDate(DateTime day)
        {
            foreach (DateTime item in staticHighDates)
            {
                if (item.Month == day.Month && item.Day == day.Day)
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsDinamicHighDate(DateTime onlyDay)
        {
            return dinamicHighDates.Contains(onlyDay);
        }

        private static bool IsWeekend(DateTime onlyDay)
        {
            return onlyDay.DayOfWeek == DayOfWeek.Sunday || onlyDay.DayOfWeek == DayOfWeek.Saturday;
        }

        public static DayType GetDayType(DateTime day)
        {
            DateTime onlyDay = day.Date;
            // IsWorkday runs first, so an extraordinary workday on a weekend reports Workday. A
            // high date that falls on a weekend reports Weekend, because the weekend test comes
            // before the high-date test.
            if (IsWorkday(onlyDay)) return DayType.Workday;
            if (onlyDay.DayOfWeek == DayOfWeek.Sunday || onlyDay.DayOfWeek == DayOfWeek.Saturday) return DayType.Weekend;
            if (dinamicHighDates.Contains(onlyDay) || IsStaticHighDate(onlyDay)) return DayType.HighDate;
            else
            {
                throw new SettingsException("Unknow DayType expected: " + day.ToString());
            }
        }

    }
}
