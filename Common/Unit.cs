namespace Common
{
    /// <summary>
    /// 单位与量程
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// 自定义辅助数据类型
        /// </summary>
        public enum type
        {
            DAUX_VOLT,
            DAUX_TEMP,
            DAUX_ENV,
            DAUX_ICIR,
            DAUX_WORKTIME,
            DAUX_LABEL,
        }

        /// <summary>
        /// 显示单位
        /// </summary>
        public enum UnitIndex
        {
            V,
            mV,
            A,
            mA,
            uA,
        }

        /// <summary>
        /// Turns a stored current range code back into the value shown: a positive code is the
        /// value itself, a code of -1000 or less is the value times 1e9, negated, and any other
        /// negative code is the value negated. 1500 -&gt; 1500, -500000000 -&gt; 0.5, -5 -&gt; 5.
        /// </summary>
        public static double GetCurrRange(int code)
        {
            if (code >= 0)
            {
                return code;
            }
            if (code <= -1000)
            {
                return -(double)code / 1000000000;
            }
            return -code;
        }
    }
}
