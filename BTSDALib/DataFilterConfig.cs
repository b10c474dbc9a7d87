/*
 * Holds the data filter settings and keeps them as DataContract XML in DataFilterConfig.xml beside
 * the program. Load reads the saved copy through ConfigSerializer, which returns a new object with
 * its defaults when the file is missing. It then copies each public instance property onto this
 * object, so code holding this instance sees the loaded values. Save writes this object back to
 * the same file.
 */
using System.Reflection;
using Common;

namespace BTSDALib
{
    /// <summary>
    /// 数据过滤配置, kept in its own file beside the program. Times are in seconds, volts in V.
    /// </summary>
    public class DataFilterConfig
    {
        public static string ConfigFile => ConfigSerializer.BesideProgram("DataFilterConfig.xml");

        public bool IsCustomExportFilter { get; set; }
        public bool FilterDelErrVolt { get; set; }
        public bool Del0Record { get; set; }
        public bool IsFilterByTimeRange { get; set; }
        /// <summary>
        /// A new object starts at 200, and Load overwrites it with the saved value.
        /// </summary>
        public int FilterRecordCount { get; set; } = 200;
        public double FilterSection1Time { get; set; }
        public double FilterSection2Time1 { get; set; }
        public double FilterSection2Time2 { get; set; }
        public double FilterSection1Volt { get; set; }
        public double FilterSection3Volt { get; set; }

        /// <summary>
        /// 读取保存的配置到本对象
        /// </summary>
        public void Load()
        {
            DataFilterConfig saved = ConfigSerializer.Load<DataFilterConfig>(ConfigFile);
            // Reflection picks up every public instance property, so a property added to the class
            // is loaded without changing this loop.
            foreach (var property in typeof(DataFilterConfig).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                property.SetValue(this, property.GetValue(saved));
            }
        }

        public void Save()
        {
            ConfigSerializer.Save(this, ConfigFile);
        }
    }
}
