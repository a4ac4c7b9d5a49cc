using TalvoVik.Languages;
using System;
using System.Collections.Generic;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Date placeholder, either now plus an offset or a fixed date.
    /// </summary>
    public class DateData : Data
    {
        public enum DateFormats
        {
            Short,
            Long,
            Custom
        }

        public enum DateTypes
        {
            Current,
            Fixed
        }

        public enum OffsetTypes
        {
            Days,
            Weeks,
            Months,
            Years
        }

        public DateTypes DateType { get; set; }
        public DateFormats DateFormat { get; set; }
        public string CustomDateFormat { get; set; }
        public int Offset { get; set; }
        public OffsetTypes OffsetType { get; set; }
        public DateTime FixedDate { get; set; }
        public bool ShowDatePicker { get; set; }

        // Value-Members für die AutoTextGrid ColumnEvents
        public const string DateFormatValueMember = "DateFormatValue";
        public DateFormats DateFormatValue { get; set; }
        public const string OffsetTypeValueMember = "OffsetTypeValue";
        public OffsetTypes OffsetTypeValue { get; set; }

        public const string DisplayMember = "Display";
        public string Display { get; set; }

        public DateData() : base()
        {
            DataType = DataTypes.Date;
            DateType = DateTypes.Current;
            OffsetType = OffsetTypes.Days;
            Offset = 0;
            DateFormat = DateFormats.Short;
            CustomDateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // The fixed date defaults to one week ahead of the time of construction.
            FixedDate = DateTime.Now.AddDays(7);
            ShowDatePicker = true;
        }


        /// <summary>
        /// Builds one display item per format for the current date; Custom shows a caption, not a
        /// sample date.
        /// </summary>
        public List<DateData> GetDateFormatValues()
        {
            List<DateData> dateFormats = new List<DateData>();
            var date = GetDate();

            foreach (DateFormats item in Enum.GetValues(typeof(DateFormats)))
            {
                // Short is also the fallback display if a new format is added without its own
                // case.
                string display = date.ToShortDateString();

                switch (item)
                {
                    case DateFormats.Short:
                        display = date.ToShortDateString();
                        break;
                    case DateFormats.Long:
                        display = date.ToLongDateString();
                        break;
                    case DateFormats.Custom:
                        display = GlobalStrings.Benutzerdefiniert;
                        break;
                }

                dateFormats.Add(new DateData()
                {
                    DateFormatValue = item,
                    Display = display
                });
            }

            return dateFormats;
        }

        /// <summary>
        /// Items for the offset unit list; each carries the unit value and its localized name.
        /// </summary>
        public static List<DateData> GetOffsetTypesValues()
        {
            List<DateData> ret = new List<DateData>();

            foreach (OffsetTypes item in Enum.GetValues(typeof(OffsetTypes)))
            {
                ret.Add(new DateData()
                {
                    OffsetTypeValue = item,
                    Display = GetOffsetTypeDescription(item)
                });
            }

            return ret;
        }

        public static string GetOffsetTypeDescription(OffsetTypes offsetType)
        {
            switch (offsetType)
            {
                case OffsetTypes.Days:
                    return GlobalStrings.Tage;
                case OffsetTypes.Weeks:
                    return GlobalStrings.Wochen;
                case OffsetTypes.Months:
                    return GlobalStrings.Monate;
                case OffsetTypes.Years:
                    return GlobalStrings.Jahre;
                default:
                    // A unit without a localized name falls back to its enum name.
                    return offsetType.ToString();
            }
        }

        /// <summary>
        /// Gibt das Datum mit dem eingestellten DateFormat formatiert zurück.
        /// z.B. kurzer String etc.
        /// </summary>
        /// <returns></returns>
        public string GetDateFormatted()
        {
            var date = GetDate();
            string ret = "";

            switch (DateFormat)
            {
                case DateFormats.Short:
                    ret = date.ToShortDateString();
                    break;
                case DateFormats.Long:
                    ret = date.ToLongDateString();
                    break;
                case DateFormats.Custom:
                    // CustomDateFormat is used as a standard or custom .NET format string; an
                    // invalid pattern throws FormatException.
                    ret = date.ToString(CustomDateFormat);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Liefert das Ergebnis-Datum für dieses Date-Objekt abhängig von DateType.
        /// </summary>
        /// <returns></returns>
        public DateTime GetDate()
        {
            // Every branch reads the clock again, so the time of day can differ slightly from this
            // first read.
            DateTime date = DateTime.Now;

            switch (DateType)
            {
                case DateTypes.Current:
                    date = DateTime.Now;

                    switch (OffsetType)
                    {
                        case OffsetTypes.Days:
                            date = DateTime.Now.AddDays(Offset);
                            break;
                        case OffsetTypes.Weeks:
                            // Weeks are counted as days, so Offset 2 gives now plus 14 days. A
                            // very large Offset overflows the multiplication or makes AddDays
                            // throw.
                            date = DateTime.Now.AddDays(Offset * 7);
                            break;
                        case OffsetTypes.Months:
                            // AddMonths clamps the day to the month's end, so January 31 plus 1
                            // month gives the last day of February.
                            date = DateTime.Now.AddMonths(Offset);
                            break;
                        case OffsetTypes.Years:
                            date = DateTime.Now.AddYears(Offset);
                            break;
                    }
                    break;
                case DateTypes.Fixed:
                    // A fixed date ignores Offset and OffsetType.
                    date = FixedDate;
                    break;
            }

            return date;
        }
    }
}
