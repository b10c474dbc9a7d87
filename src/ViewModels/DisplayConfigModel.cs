using Infrastructure.Core;

namespace BTSBusinessControls.ViewModels
{
    /// <summary>
    /// 显示配置; a section of the system configuration window that holds no values of its own yet.
    /// </summary>
    public class DisplayConfigModel : ConfigModelBase
    {
    }
}
