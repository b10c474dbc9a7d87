using System;
using System.Collections.Generic;
using Common;

namespace BTSDALib
{
    /// <summary>
    /// 单位换算: values are stored in V and A, shown in the chosen unit.
    /// </summary>
    public static class SystemUnit
    {
        private static readonly Dictionary<Unit.UnitIndex, double> Factors = new Dictionary<Unit.UnitIndex, double>
        {
            { Unit.UnitIndex.V, 1 },
            { Unit.UnitIndex.mV, 0.001 },
            { Unit.UnitIndex.A, 1 },
            { Unit.UnitIndex.mA, 0.001 },
            { Unit.UnitIndex.uA, 0.000001 },
        };

        /// <summary>
        /// 显示值 -> 基本单位值
        /// </summary>
        public static double ToBaseValue(string value, Unit.UnitIndex unit)
        {
            return double.Parse(value) * Factors[unit];
        }

        /// <summary>
        /// 基本单位值 -> 显示值, rounded to decimals; trimZero drops trailing zeros of the fraction.
        /// </summary>
        public static string ToDisplayValueStr(double value, Unit.UnitIndex unit, int decimals, bool trimZero)
        {
            string text = Math.Round(value / Factors[unit], decimals).ToString("F" + decimals);
            if (trimZero && decimals > 0)
            {
                text = text.TrimEnd('0').TrimEnd(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray());
            }
            return text;
        }
    }
}
