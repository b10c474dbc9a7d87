namespace WpfCommon
{
    /// <summary>
    /// 条码文件类型
    /// </summary>
    public enum BarcodeFileType
    {
        Excel,
        CSV,
        TXT,
    }
}
