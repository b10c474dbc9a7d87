namespace WpfCommon
{
    /// <summary>
    /// 条码提示处理方式: stop or start the channel, with or without the alarm.
    /// </summary>
    public enum TipOperationType
    {
        OffAlarmOff,
        OnAlarmOn,
        OnAlarmOff,
    }
}
