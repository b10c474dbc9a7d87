namespace WpfCommon
{
    /// <summary>
    /// 窗体开始运行类型
    /// </summary>
    public enum WinStartType
    {
        DataView,
        DataFilterView,
    }
}
