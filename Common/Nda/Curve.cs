/*
 * Defines the data columns that exports can show, the txt export separators and the English
 * heading of each column. It also defines the columns each table offers: 16 for cycle, 9 for step
 * and 13 for detail. Only the cycle list offers the aux columns. Volt and Curr appear only in the
 * step and detail lists, and Power only in the detail list. Text turns a column into its heading,
 * which CustomReportParam's column lists and CurveParam's axes rely on.
 */
using System.Collections.Generic;

namespace Common.Nda
{
    /// <summary>
    /// 数据列与导出格式
    /// </summary>
    public static class Curve
    {
        /// <summary>
        /// 数据列
        /// </summary>
        public enum AxisType
        {
            /// <summary>
            /// Numbers are set explicitly and leave gaps after 15, 20 and 31. A new member given a
            /// number already in use becomes an alias of that member, and Text and the lists cannot
            /// tell the two apart.
            /// </summary>
            Cycle = 1,
            Step = 2,
            StepType = 3,
            Time = 4,
            TotalTime = 5,
            Volt = 6,
            Curr = 7,
            Cap = 8,
            Energy = 9,
            ChargeCap = 10,
            DischargeCap = 11,
            ChargeEnergy = 12,
            DischargeEnergy = 13,
            Power = 14,
            Efficiency = 15,
            Workinghours_H = 20,
            Label1 = 30,
            Label2 = 31,
            AuxVoltMax = 107,
            AuxVoltMin = 108,
            AuxVoltDiff = 109,
            AuxTempMax = 110,
            AuxTempMin = 111,
            AuxTempDiff = 112,
            AuxTempRise = 113,
            AuxEnvTemp = 114,
        }

        /// <summary>
        /// txt 导出格式
        /// </summary>
        public enum DataType
        {
            /// <summary>
            /// Tab is the default of CustomReportParam.CustomTxtType.
            /// </summary>
            Tab,
            Comma,
            Space,
        }

        /// <summary>
        /// Each of the 26 AxisType members has an entry here. Text's fallback therefore only
        /// applies to numbers cast to AxisType that are not members.
        /// </summary>
        private static readonly Dictionary<AxisType, string> Texts = new Dictionary<AxisType, string>
        {
            { AxisType.Cycle, "Cycle" },
            { AxisType.Step, "Step" },
            { AxisType.StepType, "Step type" },
            { AxisType.Time, "Step time" },
            { AxisType.TotalTime, "Total time" },
            { AxisType.Volt, "Voltage(V)" },
            { AxisType.Curr, "Current(A)" },
            { AxisType.Cap, "Capacity(Ah)" },
            { AxisType.Energy, "Energy(Wh)" },
            { AxisType.ChargeCap, "Charge capacity(Ah)" },
            { AxisType.DischargeCap, "Discharge capacity(Ah)" },
            { AxisType.ChargeEnergy, "Charge energy(Wh)" },
            { AxisType.DischargeEnergy, "Discharge energy(Wh)" },
            { AxisType.Power, "Power(W)" },
            { AxisType.Efficiency, "Efficiency(%)" },
            { AxisType.Workinghours_H, "Working hours(h)" },
            { AxisType.Label1, "Label 1" },
            { AxisType.Label2, "Label 2" },
            { AxisType.AuxVoltMax, "Aux max voltage(V)" },
            { AxisType.AuxVoltMin, "Aux min voltage(V)" },
            { AxisType.AuxVoltDiff, "Aux voltage difference(V)" },
            { AxisType.AuxTempMax, "Aux max temperature(℃)" },
            { AxisType.AuxTempMin, "Aux min temperature(℃)" },
            { AxisType.AuxTempDiff, "Aux temperature difference(℃)" },
            { AxisType.AuxTempRise, "Aux temperature rise(℃)" },
            { AxisType.AuxEnvTemp, "Ambient temperature(℃)" },
        };

        /// <summary>
        /// 循环表可选列
        /// </summary>
        public static AxisType[] AllCustomCycleAxis =
        {
            AxisType.Cycle, AxisType.ChargeCap, AxisType.DischargeCap, AxisType.ChargeEnergy, AxisType.DischargeEnergy,
            AxisType.Efficiency, AxisType.TotalTime, AxisType.Workinghours_H, AxisType.AuxVoltMax, AxisType.AuxVoltMin,
            AxisType.AuxVoltDiff, AxisType.AuxTempMax, AxisType.AuxTempMin, AxisType.AuxTempDiff, AxisType.AuxTempRise,
            AxisType.AuxEnvTemp,
        };

        /// <summary>
        /// 工步表可选列
        /// </summary>
        public static AxisType[] AllCustomStepAxis =
        {
            AxisType.Cycle, AxisType.Step, AxisType.StepType, AxisType.Time, AxisType.Volt, AxisType.Curr, AxisType.Cap,
            AxisType.Energy, AxisType.Workinghours_H,
        };

        /// <summary>
        /// 明细表可选列
        /// </summary>
        public static AxisType[] AllDetailAxis =
        {
            AxisType.Cycle, AxisType.Step, AxisType.StepType, AxisType.Time, AxisType.TotalTime, AxisType.Volt,
            AxisType.Curr, AxisType.Cap, AxisType.Energy, AxisType.Power, AxisType.Workinghours_H, AxisType.Label1,
            AxisType.Label2,
        };

        /// <summary>
        /// Returns the English heading from Texts. A value with no entry, such as (AxisType)99,
        /// gives its number as text, "99".
        /// </summary>
        public static string Text(AxisType type)
        {
            return Texts.TryGetValue(type, out string text) ? text : type.ToString();
        }
    }
}
