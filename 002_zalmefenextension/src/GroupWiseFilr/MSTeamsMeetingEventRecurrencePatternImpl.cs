/*
 * Exposes a recurrence pattern to COM. The base keeps the days of the week as a list of day
 * values; DaysOfWeek presents them as one flag value and turns flags back into a list. The
 * remaining properties forward to the base, and enum values are cast by number between the two
 * enum families.
 */
using JalvoNo;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class MSTeamsMeetingEventRecurrencePatternImpl : MSTeamsMeetingEventRecurrencePattern, IMSTeamsMeetingEventRecurrencePattern
    {
        public MSTeamsMeetingEventRecurrencePatternImpl() : base()
        {
        }

        public int DayOfMonth { get => base.DayOfMonth; set => base.DayOfMonth = value; }
        /// <summary>
        /// A round trip through flags normalises the list: duplicates disappear and the days come
        /// back in Sunday-to-Saturday order. A stored list of saturday, sunday, saturday reads as
        /// sunday|saturday, and writing that back stores sunday, saturday.
        /// </summary>
        public dayOfWeekBits DaysOfWeek
        {
            get
            {
                // Starts with no days set, so an empty list reads as zero; values outside the
                // seven cases add nothing.
                dayOfWeekBits retVal = 0;

                for (int i = 0; i < base.DaysOfWeek.Count; i++)
                {
                    switch (base.DaysOfWeek.ElementAt(i))
                    {
                        case JalvoNo.dayOfWeek.sunday:
                            retVal |= dayOfWeekBits.sunday;
                            break;
                        case JalvoNo.dayOfWeek.monday:
                            retVal |= dayOfWeekBits.monday;
                            break;
                        case JalvoNo.dayOfWeek.tuesday:
                            retVal |= dayOfWeekBits.tuesday;
                            break;
                        case JalvoNo.dayOfWeek.wednesday:
                            retVal |= dayOfWeekBits.wednesday;
                            break;
                        case JalvoNo.dayOfWeek.thursday:
                            retVal |= dayOfWeekBits.thursday;
                            break;
                        case JalvoNo.dayOfWeek.friday:
                            retVal |= dayOfWeekBits.friday;
                            break;
                        case JalvoNo.dayOfWeek.saturday:
                            retVal |= dayOfWeekBits.saturday;
                            break;
                    }
                }
                return retVal;
            }
            set
            {
                // Each set builds a new list and drops the previous one rather than clearing it; a
                // zero value stores an empty list.
                base.DaysOfWeek = new List<JalvoNo.dayOfWeek>();

                if((value & dayOfWeekBits.sunday) != 0)
                {
                    base.DaysOfWeek.Add(JalvoNo.dayOfWeek.sunday);
                }
                if ((value & dayOfWeekBits.monday) != 0)
                {
                    base.DaysOfWeek.Add(JalvoNo.dayOfWeek.monday);
                }
                if ((value & dayOfWeekBits.tuesday) != 0)
                {
                    base.DaysOfWeek.Add(JalvoNo.dayOfWeek.tuesday);
                }
                if ((value & dayOfWeekBits.wednesday) != 0)
                {
                    base.DaysOfWeek.Add(JalvoNo.dayOfWeek.wednesday);
                }
                if ((value & dayOfWeekBits.thursday) != 0)
                {
                    base.DaysOfWeek.Add(JalvoNo.dayOfWeek.thursday);
                }
                if ((value & dayOfWeekBits.friday) != 0)
                {
                    base.DaysOfWeek.Add(JalvoNo.dayOfWeek.friday);
                }
                if ((value & dayOfWeekBits.saturday) != 0)
                {
                    base.DaysOfWeek.Add(JalvoNo.dayOfWeek.saturday);
                }
            }
        }
        /// <summary>
        /// The cast keeps the number, so each member must have the same value in both enums.
        /// </summary>
        public dayOfWeek FirstDayOfWeek { get => (dayOfWeek)base.FirstDayOfWeek; set => base.FirstDayOfWeek = (JalvoNo.dayOfWeek)value; }
        public weekIndex Index { get => (weekIndex)base.Index; set => base.Index = (JalvoNo.weekIndex)value; }
        public int Interval { get => base.Interval; set => base.Interval = value; }
        public recurrencePatternType Type { get => (recurrencePatternType)base.Type; set => base.Type = (JalvoNo.recurrencePatternType)value; }
    }
}
