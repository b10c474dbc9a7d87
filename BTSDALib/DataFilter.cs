using System;
using System.Text.RegularExpressions;

namespace BTSDALib
{
    /// <summary>
    /// 数据过滤的时间格式: [h:]mm:ss shown, seconds stored.
    /// </summary>
    public static class DataFilter
    {
        private static readonly Regex TimeFormat = new Regex(@"^(?:(\d+):)?([0-5]?\d):([0-5]\d)$");

        public static bool IsTimeValid(string time)
        {
            return time != null && TimeFormat.IsMatch(time.Trim());
        }

        /// <summary>
        /// [h:]mm:ss to seconds
        /// </summary>
        public static double ToBaseTime(string time)
        {
            Match match = TimeFormat.Match(time.Trim());
            if (!match.Success)
            {
                throw new FormatException(time);
            }
            double hours = match.Groups[1].Success ? double.Parse(match.Groups[1].Value) : 0;
            return hours * 3600 + int.Parse(match.Groups[2].Value) * 60 + int.Parse(match.Groups[3].Value);
        }

        /// <summary>
        /// seconds to [h:]mm:ss; the hours are left out when there are none.
        /// </summary>
        public static string ToDisplayTime(double seconds)
        {
            long total = (long)Math.Round(seconds);
            long hours = total / 3600;
            string minSec = $"{total % 3600 / 60:00}:{total % 60:00}";
            return hours > 0 ? $"{hours}:{minSec}" : minSec;
        }
    }
}
