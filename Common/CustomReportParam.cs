/*
 * Holds the settings of a custom report export: which tables are written and their names, the
 * channel-info items, the curves, the cycle, step and detail columns with their titles, and the
 * aux data types. Clone copies it through ConfigSerializer's DataContract round trip. The copy
 * therefore shares none of the lists or dictionaries and can be edited or thrown away without
 * touching the original.
 */
using System.Collections.Generic;
using Common.Nda;
using static Common.Nda.Curve;

namespace Common
{
    /// <summary>
    /// 自定义报表参数
    /// </summary>
    public class CustomReportParam
    {
        /// <summary>
        /// 通道信息项
        /// </summary>
        public enum ChlInfo
        {
            DevID,
            ChlID,
            Barcode,
            StartTime,
            EndTime,
            StepFile,
            AuxRollingTime,
            EquipStatus,
            Error,
        }

        /// <summary>
        /// Holds every ChlInfo member in declaration order, taken from Enum.GetValues. A member
        /// added to the enum also needs an entry in ChlInfoTexts, or Text throws for it.
        /// </summary>
        public static ChlInfo[] AllChlInfo = (ChlInfo[])System.Enum.GetValues(typeof(ChlInfo));

        private static readonly Dictionary<ChlInfo, string> ChlInfoTexts = new Dictionary<ChlInfo, string>
        {
            { ChlInfo.DevID, "Device" },
            { ChlInfo.ChlID, "Channel" },
            { ChlInfo.Barcode, "Barcode" },
            { ChlInfo.StartTime, "Start time" },
            { ChlInfo.EndTime, "End time" },
            { ChlInfo.StepFile, "Step file" },
            { ChlInfo.AuxRollingTime, "Aux rolling time" },
            { ChlInfo.EquipStatus, "Equipment status" },
            { ChlInfo.Error, "Error" },
        };

        public bool HasUnit = true;
        /// <summary>
        /// Sets the txt export separator, Tab by default.
        /// </summary>
        public Curve.DataType CustomTxtType = Curve.DataType.Tab;

        public string ChlInfoTableName = "ChlInfo";
        /// <summary>
        /// Each table has a name and an on flag. ChlInfo, Cycle, Step, Record and Curve are on by
        /// default, and Aux, Log and Free are off.
        /// </summary>
        public bool HasChlInfo = true;
        public string CycleTableName = "Cycle";
        public bool HasCycle = true;
        public string StepTableName = "Step";
        public bool HasStep = true;
        public string RecordTableName = "Record";
        public bool HasRecord = true;
        public string CurveTableName = "Curve";
        public bool HasCurve = true;
        public string AuxTableName = "Aux";
        public bool HasAux;
        public string LogTableName = "Log";
        public bool HasLog;
        public string FreeTableName = "Free";
        public bool HasFree;

        public List<ChlInfo> ListChlInfo = new List<ChlInfo>();
        public List<CurveParam> ListCurve = new List<CurveParam>();

        /// <summary>
        /// Cycle, step and detail columns each have the same three parts: two lists of columns and
        /// a title map keyed by column. All of them start empty.
        /// </summary>
        public List<AxisType> ListCycleDisplay = new List<AxisType>();
        public List<AxisType> ListAllCycleDisplay = new List<AxisType>();
        public Dictionary<AxisType, string> DicCycleDisplayTitle = new Dictionary<AxisType, string>();
        public List<AxisType> ListStepDisplay = new List<AxisType>();
        public List<AxisType> ListAllStepDisplay = new List<AxisType>();
        public Dictionary<AxisType, string> DicStepDisplayTitle = new Dictionary<AxisType, string>();
        public List<AxisType> ListDetailDisplay = new List<AxisType>();
        public List<AxisType> ListAllDetailDisplay = new List<AxisType>();
        public Dictionary<AxisType, string> DicDetailDisplayTitle = new Dictionary<AxisType, string>();

        public List<AuxDataType.DataType> ListAuxDataType = new List<AuxDataType.DataType>();

        /// <summary>
        /// Looks up the English label. A value with no entry throws KeyNotFoundException, unlike
        /// Curve.Text, which falls back to the enum name.
        /// </summary>
        public static string Text(ChlInfo info)
        {
            return ChlInfoTexts[info];
        }

        /// <summary>
        /// 深拷贝
        /// </summary>
        public CustomReportParam Clone()
        {
            return ConfigSerializer.Clone(this);
        }
    }
}
