using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 系统配置参数, kept by SysconfigInit.
    /// </summary>
    public class SysConfigParam
    {
        /// <summary>
        /// 界面语言
        /// </summary>
        public enum Language_Tpye
        {
            Chinese,
            Tw,
            English,
            Korean,
            Japanese,
            Russia,
        }

        public SystemSet sysSet = new SystemSet();
        public Language_Tpye Language = Language_Tpye.Chinese;
        public AppSkinType AppSkinType = AppSkinType.Blue;
        /// <summary>
        /// 蜂鸣器启用
        /// </summary>
        public bool IsBeep;
        /// <summary>
        /// 报警方式 0..3
        /// </summary>
        public int AlarmType;
        /// <summary>
        /// 报警等级 -> 音频文件
        /// </summary>
        public Dictionary<int, string> dicgradePath = new Dictionary<int, string>();
        /// <summary>
        /// 故障码 -> 报警等级
        /// </summary>
        public Dictionary<uint, int> dicLogGrade_voice = new Dictionary<uint, int>();
        /// <summary>
        /// 不报警的故障码
        /// </summary>
        public List<int> ListPrtCode = new List<int>();
        public SysUnit SysUnit = new SysUnit();

        /// <summary>
        /// 深拷贝
        /// </summary>
        public SysConfigParam Clone()
        {
            return ConfigSerializer.Clone(this);
        }
    }
}
