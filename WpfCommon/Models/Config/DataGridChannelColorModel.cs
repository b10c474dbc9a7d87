namespace WpfCommon.Models.Config
{
    /// <summary>
    /// 通道颜色行; the step page only holds a selection of this type.
    /// </summary>
    public class DataGridChannelColorModel
    {
    }
}
