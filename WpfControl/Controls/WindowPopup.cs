using System.Windows;

namespace WpfControl.Controls
{
    /// <summary>
    /// 弹出窗体: centred on its owner, not in the task bar.
    /// </summary>
    public class WindowPopup : WindowBase
    {
        public WindowPopup()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;
        }
    }
}
