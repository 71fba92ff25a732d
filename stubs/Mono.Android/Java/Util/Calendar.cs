// Stand-in for Java's java.util.Calendar: a point in local time that can be moved by calendar fields.
using System;

namespace Java.Util
{
    public enum CalendarField
    {
        Year = 1
    }

    public partial class Calendar : Java.Lang.Object
    {
        Calendar()
        {
        }

        /// <summary>A new calendar set to now.</summary>
        public static Calendar Instance => new Calendar { Time = DateTime.Now };

        /// <summary>The calendar's time (a .NET DateTime stands in for java.util.Date).</summary>
        public DateTime Time { get; private set; }

        public void Add(CalendarField field, int amount)
        {
            Time = field switch
            {
                CalendarField.Year => Time.AddYears(amount),
                _ => throw new ArgumentException(field.ToString())
            };
        }
    }
}
