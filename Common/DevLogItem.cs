/*
 * One row of the fault-code table as DevLog reads it: the code, a level parsed by name (Info,
 * Warning, Error or Fatal), the fire rating, and texts in three languages.
 */
namespace Common
{
    /// <summary>
    /// 故障码
    /// </summary>
    public class DevLogItem
    {
        /// <summary>
        /// 故障等级
        /// </summary>
        public enum Level
        {
            Info,
            Warning,
            Error,
            Fatal,
        }

        public uint LogCode;
        public Level LogLeaverr;
        public string PrtCh;
        public string PrtChTW;
        public string PrtEn;
        /// <summary>
        /// 消防等级
        /// </summary>
        public int FireRating;
    }
}
