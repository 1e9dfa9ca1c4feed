using System;
using System.Globalization;

namespace MFUtility.Utility.StringExtensions
{
    /// <summary>
    /// Conversions of text read from data rows, XML attributes and configuration values. None of
    /// them throws: a null or unreadable value gives 0, "0", DateTime.MinValue or false.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// "01" gives 1; null or text that is not a whole number gives 0.
        /// </summary>
        public static int ToInt(this string value)
        {
            int result;
            return int.TryParse(value.TrimSafe(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>
        /// "01" gives "1", as the number is written back without its leading zeroes.
        /// </summary>
        public static string ToIntString(this string value)
        {
            return value.ToInt().ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// DateTime.MinValue for null or text that is not a date.
        /// </summary>
        public static DateTime ToDate(this string value)
        {
            DateTime result;
            return DateTime.TryParse(value.TrimSafe(), out result) ? result : DateTime.MinValue;
        }

        /// <summary>
        /// The date part of ToDate, with no time of day.
        /// </summary>
        public static DateTime ToShortDate(this string value)
        {
            return value.ToDate().Date;
        }

        /// <summary>
        /// "true" in any case, or a non-zero number such as "1", gives true; anything else false.
        /// </summary>
        public static bool ToBool(this string value)
        {
            bool result;
            if (bool.TryParse(value.TrimSafe(), out result))
            {
                return result;
            }
            return value.ToInt() != 0;
        }

        public static bool EqualsIgnoreCase(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Trim that leaves null as null.
        /// </summary>
        public static string TrimSafe(this string value)
        {
            return value == null ? null : value.Trim();
        }
    }
}
