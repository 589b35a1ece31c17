/*
 * Exposes a recurring meeting's pattern and date range to COM, translating between the base type's
 * representation and the interface types. The base keeps the pattern's days as a list of day
 * values, and callers see them as one combined flag value. Enum fields are cast across the two
 * enum families by numeric value, so their members must line up. The Pattern and Range getters
 * return new objects, so edits to them take effect only when assigned back.
 */
using JalvoNo;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class MSTeamsMeetingEventPatternedRecurrenceImpl : MSTeamsMeetingEventPatternedRecurrence, IMSTeamsMeetingEventPatternedRecurrence
    {
        public MSTeamsMeetingEventPatternedRecurrenceImpl() : base() 
        {

        }

        /// <summary>
        /// The getter copies every pattern field into a new pattern wrapper. The setter writes into
        /// the base's existing pattern object rather than replacing it.
        /// </summary>
        public IMSTeamsMeetingEventRecurrencePattern Pattern
        {
            get
            {
                MSTeamsMeetingEventRecurrencePatternImpl retVal = new MSTeamsMeetingEventRecurrencePatternImpl();

                retVal.Interval = base.Pattern.Interval;

                // Zero means no days. Each listed day adds its flag, so repeats collapse and order
                // is lost: a list of friday, monday, friday gives monday|friday.
                dayOfWeekBits f = 0;
                for (int i = 0; i < base.Pattern.DaysOfWeek.Count; i++)
                {
                    switch (base.Pattern.DaysOfWeek.ElementAt(i))
                    {
                        case JalvoNo.dayOfWeek.sunday:
                            f |= dayOfWeekBits.sunday;
                            break;
                        case JalvoNo.dayOfWeek.monday:
                            f |= dayOfWeekBits.monday;
                            break;
                        case JalvoNo.dayOfWeek.tuesday:
                            f |= dayOfWeekBits.tuesday;
                            break;
                        case JalvoNo.dayOfWeek.wednesday:
                            f |= dayOfWeekBits.wednesday;
                            break;
                        case JalvoNo.dayOfWeek.thursday:
                            f |= dayOfWeekBits.thursday;
                            break;
                        case JalvoNo.dayOfWeek.friday:
                            f |= dayOfWeekBits.friday;
                            break;
                        case JalvoNo.dayOfWeek.saturday:
                            f |= dayOfWeekBits.saturday;
                            break;
                    }
                }
                retVal.DaysOfWeek = f;

                // Numeric casts: each value keeps its number in the other enum.
                retVal.FirstDayOfWeek = (dayOfWeek)base.Pattern.FirstDayOfWeek;
                retVal.DayOfMonth = base.Pattern.DayOfMonth;
                retVal.Index = (weekIndex)base.Pattern.Index;
                retVal.Type = (recurrencePatternType)base.Pattern.Type;

                return retVal;
            }
            set
            {
                base.Pattern.Interval = value.Interval;
                // A new list is built on each set, always in Sunday-to-Saturday order. Assigning
                // monday|friday gives the list monday, friday, and zero leaves it empty.
                base.Pattern.DaysOfWeek = new List<JalvoNo.dayOfWeek>();

                if ((value.DaysOfWeek & dayOfWeekBits.sunday) != 0)
                {
                    base.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.sunday);
                }
                if ((value.DaysOfWeek & dayOfWeekBits.monday) != 0)
                {
                    base.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.monday);
                }
                if ((value.DaysOfWeek & dayOfWeekBits.tuesday) != 0)
                {
                    base.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.tuesday);
                }
                if ((value.DaysOfWeek & dayOfWeekBits.wednesday) != 0)
                {
                    base.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.wednesday);
                }
                if ((value.DaysOfWeek & dayOfWeekBits.thursday) != 0)
                {
                    base.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.thursday);
                }
                if ((value.DaysOfWeek & dayOfWeekBits.friday) != 0)
                {
                    base.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.friday);
                }
                if ((value.DaysOfWeek & dayOfWeekBits.saturday) != 0)
                {
                    base.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.saturday);
                }

                base.Pattern.FirstDayOfWeek = (JalvoNo.dayOfWeek)value.FirstDayOfWeek;
                base.Pattern.DayOfMonth = value.DayOfMonth;
                base.Pattern.Index = (JalvoNo.weekIndex)value.Index;
                base.Pattern.Type = (JalvoNo.recurrencePatternType)value.Type;
            }
        }
        /// <summary>
        /// Only the start and end dates are copied out, into new time objects held by the returned
        /// range.
        /// </summary>
        public IMSTeamsMeetingEventRecurrenceRange Range
        {
            get
            {
                MSTeamsMeetingEventRecurrenceRangeImpl retVal = new MSTeamsMeetingEventRecurrenceRangeImpl();
                MSTeamsMeetingEventTimeImpl startDate = new MSTeamsMeetingEventTimeImpl();
                startDate.DateTime = base.Range.StartDate.DateTime;
                startDate.TimeZone = base.Range.StartDate.TimeZone;
                retVal.StartDate = startDate;
                MSTeamsMeetingEventTimeImpl endDate = new MSTeamsMeetingEventTimeImpl();
                endDate.DateTime = base.Range.EndDate.DateTime;
                endDate.TimeZone = base.Range.EndDate.TimeZone;
                retVal.EndDate = endDate;

                return retVal;
            }
            set
            {
                // Replaces the base range and both of its dates with new objects and copies the
                // strings across, so later changes to the assigned value do not reach this
                // recurrence.
                base.Range = new MSTeamsMeetingEventRecurrenceRange();
                base.Range.StartDate = new MSTeamsMeetingEventTime();
                base.Range.EndDate = new MSTeamsMeetingEventTime();
                base.Range.StartDate.DateTime = value.StartDate.DateTime;
                base.Range.StartDate.TimeZone = value.StartDate.TimeZone;
                base.Range.EndDate.DateTime = value.EndDate.DateTime;
                base.Range.EndDate.TimeZone = value.EndDate.TimeZone;

            }
        }
        public int NumberOfOccurrences { get => base.NumberOfOccurrences; set => base.NumberOfOccurrences = value; }
        public string RecurrenceTimeZone { get => base.RecurrenceTimeZone; set => base.RecurrenceTimeZone = value; }
        /// <summary>
        /// Cast by numeric value, like the pattern enums, so members must line up.
        /// </summary>
        public recurrenceRangeType Type { get => (recurrenceRangeType)base.Type; set => base.Type = (JalvoNo.recurrenceRangeType)value; }
    }
}
