namespace Common
{
    /// <summary>
    /// 全局状态
    /// </summary>
    public static class BTS
    {
        /// <summary>
        /// 当前界面语言
        /// </summary>
        public static SysConfigParam.Language_Tpye Language = SysConfigParam.Language_Tpye.Chinese;
    }
}
