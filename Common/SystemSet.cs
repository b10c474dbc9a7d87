/*
 * Holds the general system settings stored in SysConfigParam.sysSet: start mode, barcode rules,
 * ranges, record times, step type lists and colors, and hidden items. It is saved with the rest of
 * SysConfigParam as DataContract XML. The field initializers are the values used when
 * SysConfig.xml does not exist, because only then is a new object built. CurrRange's default of
 * -10 reads as 10 through Unit.GetCurrRange, since codes from -999 to -1 are simply negated.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class SystemSet
    {
        /// <summary>
        /// 开机模式
        /// </summary>
        public enum StartMode81
        {
            普通模式,
            专业模式,
            ModeAll,
        }

        /// <summary>
        /// 条码文件类型
        /// </summary>
        public enum BarcodeFileType
        {
            Excel,
            CSV,
            TXT,
        }

        /// <summary>
        /// 条码提示处理方式
        /// </summary>
        public enum TipType
        {
            TurnOff,
            BuzzerAlarmThenStop,
            BuzzerAlarmThenStart,
        }

        /// <summary>
        /// 工步显示方式
        /// </summary>
        public enum StepDisplayType
        {
            Standard,
            Compact,
        }

        public StartMode81 StartModee81 = StartMode81.普通模式;
        public BarcodeFileType BarcodeFileTypee = BarcodeFileType.CSV;
        public bool AllowSmallLetterBarcode;
        /// <summary>
        /// Barcode defaults are a length of 32, one barcode per unit, CSV files and no lowercase
        /// letters.
        /// </summary>
        public uint BarcodeLength = 32;
        public uint BarcodeCountEachUnit = 1;
        public string DefaultFormPath = string.Empty;
        public bool CheckHisBarcodeRepeate;
        public TipType RepeatWhenHisBarcode = TipType.TurnOff;
        public TipType NoBarcodeWhenStart = TipType.TurnOff;
        public int VoltRange = 5000;
        public int AuxVoltRange = 5000;
        public int AuxTempRange = 100;
        /// <summary>
        /// 电流量程编码, see Unit.GetCurrRange
        /// </summary>
        public int CurrRange = -10;
        public List<int> ListCurrRange = new List<int>();
        public double PrtRange;
        public bool IsNominalSpecificCap;
        /// <summary>
        /// Record times are kept as text with three fields. DataFilter's [h:]mm:ss pattern accepts
        /// this form, and 00:00:10 parses to 10 seconds.
        /// </summary>
        public string DefaultRecordTime = "00:00:10";
        public string MinRecordTime = "00:00:01";
        public List<StepType.type> ListStepType = new List<StepType.type>();
        public Dictionary<StepType.type, string> DicStepStepTypeCustom = new Dictionary<StepType.type, string>();
        /// <summary>
        /// The custom name map and both color maps start empty and are keyed by StepType.type.
        /// </summary>
        public Dictionary<StepType.type, System.Drawing.Color> DicStepColor = new Dictionary<StepType.type, System.Drawing.Color>();
        public Dictionary<StepType.type, System.Drawing.Color> DicStepBlackColor = new Dictionary<StepType.type, System.Drawing.Color>();
        public List<SysHideItem.HideType> ListSysHideItem = new List<SysHideItem.HideType>();
        public StepDisplayType StepDisplayMode = StepDisplayType.Standard;
        public uint CanDbcCount;
        public uint Rs485Count;
        public bool IsStartSearchBmsID;
    }
}
