/*
 * Lists the step types and sorts them into charge and discharge sets. It also holds the types
 * offered in normal mode and in professional mode, and the ones selected by default.
 */
using System.Linq;

namespace Common
{
    /// <summary>
    /// 工步类型
    /// </summary>
    public class StepType
    {
        public enum type
        {
            恒流充电,
            恒压充电,
            恒流恒压充电,
            恒功率充电,
            恒流放电,
            恒压放电,
            恒功率放电,
            恒阻放电,
            静置,
            搁置,
            工步跳转,
            循环,
        }

        /// <summary>
        /// Holds four charge and four discharge types. 静置, 搁置, 工步跳转 and 循环 are in neither set, so
        /// IsCharge and IsDisCharge both return false for them.
        /// </summary>
        private static readonly type[] ChargeTypes = { type.恒流充电, type.恒压充电, type.恒流恒压充电, type.恒功率充电 };
        private static readonly type[] DisChargeTypes = { type.恒流放电, type.恒压放电, type.恒功率放电, type.恒阻放电 };

        /// <summary>
        /// 普通模式可选的工步类型
        /// </summary>
        public static type[] NormalStepTypeColleges = { type.恒流充电, type.恒流恒压充电, type.恒流放电, type.静置, type.循环 };

        /// <summary>
        /// 专业模式可选的工步类型
        /// </summary>
        public static type[] AllStepTypeColleges = (type[])System.Enum.GetValues(typeof(type));

        /// <summary>
        /// 默认勾选的工步类型
        /// </summary>
        public static type[] DefaulStepTypeColleges = { type.恒流充电, type.恒流恒压充电, type.恒流放电, type.静置, type.循环 };

        /// <summary>
        /// Uses a LINQ Contains linear search over the four-element array.
        /// </summary>
        public static bool IsCharge(type stepType)
        {
            return ChargeTypes.Contains(stepType);
        }

        public static bool IsDisCharge(type stepType)
        {
            return DisChargeTypes.Contains(stepType);
        }
    }
}
