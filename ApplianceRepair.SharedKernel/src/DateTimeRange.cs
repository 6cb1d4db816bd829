/*
 * Start and end times set once by the constructor and stored as given; End may come before Start.
 */
using System;

namespace ApplianceRepair.SharedKernel
{
    public class DateTimeRange
    {
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }

        public DateTimeRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }
    }
}
