namespace WpfCommon
{
    /// <summary>
    /// 蜂鸣器报警方式, saved as its number.
    /// </summary>
    public enum BeepWarningType
    {
        Continuous,
        Periodic,
        ReplayOverdueReset,
        ReplayOverdueNotReset,
    }
}
