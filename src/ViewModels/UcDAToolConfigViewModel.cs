using Infrastructure.Core;

namespace BTSBusinessControls.ViewModels
{
    /// <summary>
    /// DA工装配置 (the DA tool panel UcDAToolConfig); a section of the system configuration window that holds no values of its own yet.
    /// </summary>
    public class UcDAToolConfigViewModel : ConfigModelBase
    {
    }
}
