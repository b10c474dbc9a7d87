using Infrastructure.Core;

namespace BTSBusinessControls.ViewModels
{
    /// <summary>
    /// 系统单元配置 (the unit panel UcUnitConfig); a section of the system configuration window that holds no values of its own yet.
    /// </summary>
    public class SysUnitConfigModel : ConfigModelBase
    {
    }
}
