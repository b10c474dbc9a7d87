/*
 * Loads the fault-code table once from the embedded resource Common.DevLog.csv and keeps it in a
 * lazily created single instance. Empty lines and lines starting with '#' are skipped. Each other
 * line is split on commas into a DevLogItem. The item goes into DicLogsPlus when the first column
 * is plus and into DicLogs otherwise, keyed by its code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// 故障码表, read from DevLog.csv shipped in this assembly: table (main or plus), code, level,
    /// fire rating and the Chinese, Traditional Chinese and English texts.
    /// </summary>
    public class DevLog
    {
        private static DevLog _instance;

        public Dictionary<uint, DevLogItem> DicLogs = new Dictionary<uint, DevLogItem>();
        /// <summary>
        /// 扩展故障码表
        /// </summary>
        public Dictionary<uint, DevLogItem> DicLogsPlus = new Dictionary<uint, DevLogItem>();

        public static DevLog GetInstance()
        {
            if (_instance == null)
            {
                _instance = new DevLog();
                _instance.Load();
            }
            return _instance;
        }

        private void Load()
        {
            using (Stream stream = typeof(DevLog).Assembly.GetManifestResourceStream("Common.DevLog.csv"))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    // The split has no quoting, so a comma inside a text column shifts the later
                    // columns. A line with fewer than seven columns, or an unparsable code, level
                    // or rating, throws and ends the load.
                    string[] cols = line.Split(',');
                    // A repeated code within one table replaces the earlier entry, because the
                    // store uses the indexer rather than Add. For example, a line starting
                    // plus,7,Warning,0 lands in DicLogsPlus[7].
                    var item = new DevLogItem
                    {
                        LogCode = uint.Parse(cols[1]),
                        LogLeaverr = (DevLogItem.Level)Enum.Parse(typeof(DevLogItem.Level), cols[2]),
                        FireRating = int.Parse(cols[3]),
                        PrtCh = cols[4],
                        PrtChTW = cols[5],
                        PrtEn = cols[6],
                    };
                    (cols[0] == "plus" ? DicLogsPlus : DicLogs)[item.LogCode] = item;
                }
            }
        }
    }
}
