using System;

namespace Common
{
    /// <summary>
    /// 运行时数据: the system configuration in use and the events raised when it changes.
    /// </summary>
    public static class RuntimeData
    {
        /// <summary>
        /// 系统配置, as SysconfigInit saved it last.
        /// </summary>
        public static SysConfigParam SysConfig = SysconfigInit.LoadConfig(SysconfigInit.ConfigFile);

        public static Action SkinChangedEvent;
        public static Action LanguageChangedEvent;
        public static Action SysConfigChangedEvent;
        /// <summary>
        /// 系统单元变化, with the unit as it was before the save.
        /// </summary>
        public static Action<SysUnit> SysUnitChangedEvent;
    }
}
