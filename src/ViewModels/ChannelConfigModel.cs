namespace BTSBusinessControls.ViewModels
{
    /// <summary>
    /// 通道配置: the channel section of the system configuration window is the barcode page, whose
    /// checks apply when a channel starts.
    /// </summary>
    public class ChannelConfigModel : BarCodeConfigModel
    {
    }
}
