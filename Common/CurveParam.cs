/*
 * One exported curve: an X column, TotalTime by default, and a list of Y columns. Clone
 * deep-copies it through a DataContract round trip.
 */
using System.Collections.Generic;
using static Common.Nda.Curve;

namespace Common
{
    /// <summary>
    /// 一条导出曲线: X 轴与 Y 轴列
    /// </summary>
    public class CurveParam
    {
        public AxisType XLine = AxisType.TotalTime;
        public List<AxisType> ListYLine = new List<AxisType>();

        public CurveParam Clone()
        {
            return ConfigSerializer.Clone(this);
        }
    }
}
