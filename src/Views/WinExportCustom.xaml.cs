/*
 * Popup window that edits custom export settings held by its WinExportCustomViewModel DataContext.
 * At load it subscribes to the view model's IsCustomExcelChangedAction. When IsCustomExcel turns
 * false, the selected tab moves from tabChlInfo or tabCurve to tabSet. Single clicks in the curve
 * list leave only the clicked ExportCustomCurveListItem selected. OK closes only after SaveConfig
 * succeeds. The outcome goes to DialogResult when the window is modal and to ShowDialogResult
 * otherwise, because WPF allows DialogResult to be set only on windows opened with ShowDialog.
 */
using BTSBusinessControls.Controls;
using BTSBusinessControls.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfControl.Controls;
using WpfControl.Utils;
using WpfCommon.Helpers;

namespace BTSBusinessControls.Views
{
    /// <summary>
    /// WinExportCustom.xaml 的交互逻辑
    /// </summary>
    public partial class WinExportCustom : WindowPopup
    {
        /// <summary>
        /// Outcome when the window is shown modelessly: true after a successful OK, false after
        /// Cancel, and null while the window is still open.
        /// </summary>
        public bool? ShowDialogResult;

        public WinExportCustom()
        {
            InitializeComponent();
            Loaded += WinExportCustom_Loaded;
        }

        private void WinExportCustom_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler is attached only if the DataContext is already the view model by the
            // time the window loads.
            if (DataContext is WinExportCustomViewModel viewModel)
            {
                viewModel.IsCustomExcelChangedAction += IsExcelChanged;
            }
        }

        private void IsExcelChanged()
        {
            if (DataContext is WinExportCustomViewModel viewModel && !viewModel.IsCustomExcel)
            {
                // Only these two tabs are moved away from; any other selected tab stays as it is.
                if(mainTab.SelectedItem == tabChlInfo || mainTab.SelectedItem == tabCurve)
                {
                    mainTab.SelectedItem = tabSet;
                }
            }
        }

        private void ItemsControl_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only single clicks change selection; the second press of a double-click is ignored
            // here.
            if (e.ClickCount == 1)
            {
                var listItem = ControlsSearchHelper.GetChildObjects<ExportCustomCurveListItem>(sender as ItemsControl);
                if (listItem?.Count == 0)
                {
                    return;
                }
                else
                {
                    // All items are cleared first, so a click that hits no item leaves nothing
                    // selected.
                    listItem.ForEach(item => item.IsSelected = false);
                }
                // The walk starts at the element that was actually hit, such as a text block
                // inside an item, and goes up to the item that contains it.
                var itemPressed = ElementTreeUtil.FindVisualParent<ExportCustomCurveListItem>((DependencyObject)e.OriginalSource);
                if (itemPressed == null)
                {
                    return;
                }
                itemPressed.IsSelected = true;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Without the expected view model, OK closes the window with a false result, just as
            // Cancel does.
            if (!(DataContext is WinExportCustomViewModel viewModel))
            {
                if (WindowBase.IsModal(this))
                {
                    DialogResult = false;
                }
                else
                {
                    ShowDialogResult = false;
                }
                this.Close();
                return;
            }
            // When SaveConfig returns false, the window stays open and no result is set.
            if(!viewModel.SaveConfig())
            {
                return;
            }
            if (WindowBase.IsModal(this))
            {
                DialogResult = true;
            }
            else
            {
                ShowDialogResult = true;
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (WindowBase.IsModal(this))
            {
                DialogResult = false;
            }
            else
            {
                ShowDialogResult = false;
            }
            this.Close();
        }
    }
}
