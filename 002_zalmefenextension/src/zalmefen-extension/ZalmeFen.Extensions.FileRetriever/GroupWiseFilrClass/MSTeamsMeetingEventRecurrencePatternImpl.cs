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
        public dayOfWeekBits DaysOfWeek
        {
            get
            {
                dayOfWeekBits retVal = 0;

                for (int i = 0; i < base.DaysOfWeek.Count; i++)
                {
                    switch (base.DaysOfWeek.ElementAt(i))
                    {
                        case dayOfWeek.sunday:
                            retVal |= dayOfWeekBits.sunday;
                            break;
                        case dayOfWeek.monday:
                            retVal |= dayOfWeekBits.monday;
                            break;
                        case dayOfWeek.tuesday:
                            retVal |= dayOfWeekBits.tuesday;
                            break;
                        case dayOfWeek.wednesday:
                            retVal |= dayOfWeekBits.wednesday;
                            break;
                        case dayOfWeek.thursday:
                            retVal |= dayOfWeekBits.thursday;
                            break;
                        case dayOfWeek.friday:
                            retVal |= dayOfWeekBits.friday;
                            break;
                        case dayOfWeek.saturday:
                            retVal |= dayOfWeekBits.saturday;
                            break;
                    }
                }
                return retVal;
            }
            set
            {
                base.DaysOfWeek = new List<dayOfWeek>();

                if((value & dayOfWeekBits.sunday) != 0)
                {
                    base.DaysOfWeek.Add(dayOfWeek.sunday);
                }
                if ((value & dayOfWeekBits.monday) != 0)
                {
                    base.DaysOfWeek.Add(dayOfWeek.monday);
                }
                if ((value & dayOfWeekBits.tuesday) != 0)
                {
                    base.DaysOfWeek.Add(dayOfWeek.tuesday);
                }
                if ((value & dayOfWeekBits.wednesday) != 0)
                {
                    base.DaysOfWeek.Add(dayOfWeek.wednesday);
                }
                if ((value & dayOfWeekBits.thursday) != 0)
                {
                    base.DaysOfWeek.Add(dayOfWeek.thursday);
                }
                if ((value & dayOfWeekBits.friday) != 0)
                {
                    base.DaysOfWeek.Add(dayOfWeek.friday);
                }
                if ((value & dayOfWeekBits.saturday) != 0)
                {
                    base.DaysOfWeek.Add(dayOfWeek.saturday);
                }
            }
        }
        public dayOfWeek FirstDayOfWeek { get => base.FirstDayOfWeek; set => base.FirstDayOfWeek = value; }
        public weekIndex Index { get => base.Index; set => base.Index = value; }
        public int Interval { get => base.Interval; set => base.Interval = value; }
        public recurrencePatternType Type { get => base.Type; set => base.Type = value; }
    }
}
