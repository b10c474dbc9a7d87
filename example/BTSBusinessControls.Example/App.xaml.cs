using System.Windows;
using BTSBusinessControls.ViewModels;
using BTSBusinessControls.Views;
using Common;
using WpfCommon;

namespace BTSBusinessControls.Example
{
    /// <summary>
    /// The host's part: the colour dictionary merged above, the saved configuration (read by
    /// RuntimeData), then the system configuration window and the custom export dialog.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            var configViewModel = new WinConfigPlatformViewModel();
            // The step page shows the skin colours; the saved custom names and colours are restored here.
            configViewModel.StepConfigModel.InitStepColor(RuntimeData.SysConfig.sysSet);
            // Once saved, the step list follows the saved start mode.
            RuntimeData.SysConfigChangedEvent += configViewModel.StepConfigModel.RefreshDisplay;
            new WinConfigPlatform { DataContext = configViewModel }.ShowDialog();

            var exportViewModel = new WinExportCustomViewModel(new CustomReportParam(), WinStartType.DataFilterView);
            new WinExportCustom { DataContext = exportViewModel }.ShowDialog();
            Shutdown();
        }
    }
}
