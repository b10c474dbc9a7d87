using System.Windows;

namespace BTSBusinessControls.Views
{
    /// <summary>
    /// 系统配置窗体; its DataContext is a WinConfigPlatformViewModel, whose Save sets Result to OK
    /// and closes the window.
    /// </summary>
    public partial class WinConfigPlatform : Window
    {
        public WinConfigPlatform()
        {
            Instance = this;
            InitializeComponent();
        }

        /// <summary>
        /// 最近打开的配置窗体
        /// </summary>
        public static WinConfigPlatform Instance { get; private set; }

        /// <summary>
        /// 关闭结果: Cancel until a save succeeds
        /// </summary>
        public MessageBoxResult Result { get; set; } = MessageBoxResult.Cancel;

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
