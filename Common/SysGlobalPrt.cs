using System;

namespace Common
{
    /// <summary>
    /// 全局保护记录设置, kept in its own file.
    /// </summary>
    public class SysGlobalPrt
    {
        public static string ConfigFile => ConfigSerializer.BesideProgram("SysGlobalPrt.xml");

        /// <summary>
        /// 0: 记录零值
        /// </summary>
        public byte ZeroRecord;
        public byte PrtWhenPanErr;

        /// <summary>
        /// 读取; an unreadable file gives the defaults, logged when logErr is set.
        /// </summary>
        public static SysGlobalPrt Load(bool logErr)
        {
            try
            {
                return ConfigSerializer.Load<SysGlobalPrt>(ConfigFile);
            }
            catch (Exception ex)
            {
                if (logErr)
                {
                    LogFile.LogErr("SysGlobalPrt.Load " + ex);
                }
                return new SysGlobalPrt();
            }
        }

        public void Save(bool logErr)
        {
            try
            {
                ConfigSerializer.Save(this, ConfigFile);
            }
            catch (Exception ex)
            {
                if (logErr)
                {
                    LogFile.LogErr("SysGlobalPrt.Save " + ex);
                }
            }
        }
    }
}
