using Infrastructure.Core;

namespace BTSBusinessControls.ViewModels
{
    /// <summary>
    /// 数据采集配置; a section of the system configuration window that holds no values of its own yet.
    /// </summary>
    public class DataGettingConfigModel : ConfigModelBase
    {
    }
}
