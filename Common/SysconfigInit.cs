namespace Common
{
    /// <summary>
    /// 系统配置的保存与读取
    /// </summary>
    public static class SysconfigInit
    {
        public static string ConfigFile => ConfigSerializer.BesideProgram("SysConfig.xml");

        /// <summary>
        /// 读取配置文件; defaults where the file does not exist.
        /// </summary>
        public static SysConfigParam LoadConfig(string path)
        {
            return ConfigSerializer.Load<SysConfigParam>(path);
        }

        /// <summary>
        /// 保存 RuntimeData.SysConfig
        /// </summary>
        public static void SaveConfig()
        {
            SaveConfig(RuntimeData.SysConfig, ConfigFile);
        }

        public static void SaveConfig(SysConfigParam sysConfig, string path)
        {
            ConfigSerializer.Save(sysConfig, path);
        }
    }
}
