/*
 * Points angleBorder at whichever of the three unit radio buttons is checked, using that button's
 * top-center X in unitScheme coordinates. This is done first when the control loads and again on
 * each later Checked event. After each new AngleOffset is set, angleBorder is redrawn.
 */
using System.Windows;
using System.Windows.Controls;

namespace BTSBusinessControls.Views.UcConfigs
{
    /// <summary>
    /// UcUnitConfig.xaml 的交互逻辑
    /// </summary>
    public partial class UcUnitConfig : UserControl
    {
        
        public UcUnitConfig()
        {
            InitializeComponent();
            this.Loaded += UcUnitConfig_Loaded;
        }

        private void UcUnitConfig_Loaded(object sender, RoutedEventArgs e)
        {
            RadioButton rBtnChecked;
            // IsChecked is a nullable bool, so comparing with true treats null as unchecked.
            if (rBtnA.IsChecked== true)
            {
                rBtnChecked = rBtnA;
            }
            else if (rBtnmA.IsChecked == true)
            {
                rBtnChecked = rBtnmA;
            }
            else
            {
                // If neither rBtnA nor rBtnmA is checked, rBtnuA is used, even if it is unchecked
                // too.
                rBtnChecked = rBtnuA;
            }
            // The middle of the button's width at its top edge is mapped into unitScheme, so
            // AngleOffset is measured from unitScheme's left edge.
            var point = rBtnChecked.TranslatePoint(new Point(rBtnChecked.ActualWidth / 2, 0), this.unitScheme);
            this.angleBorder.AngleOffset = point.X;
            this.angleBorder.InvalidateVisual();
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Checked events raised before loading are skipped because layout sizes are not ready
            // yet; the Loaded handler covers the initial state.
            if (this.IsLoaded)
            {
                var point = (sender as RadioButton).TranslatePoint(new Point((sender as RadioButton).ActualWidth / 2, 0), this.unitScheme);
                this.angleBorder.AngleOffset = point.X;
                this.angleBorder.InvalidateVisual();
            }
        }
    }
}
