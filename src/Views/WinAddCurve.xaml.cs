using System.Windows;

namespace BTSBusinessControls.Views
{
    /// <summary>
    /// 添加曲线: OK returns true from ShowDialog, Cancel false.
    /// </summary>
    public partial class WinAddCurve : Window
    {
        public WinAddCurve()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
