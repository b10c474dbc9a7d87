/*
 * Points angleBorder at a radio button in gridTab, once when the control loads and again whenever
 * a radio button becomes checked. The point is the button's top-center, mapped into gridTab
 * coordinates; its X becomes AngleOffset, and then angleBorder is redrawn. On resize, gridCycle is
 * kept 20 units narrower than angleBorder.
 */
using System.Windows;
using System.Windows.Controls;

namespace BTSBusinessControls.Views.UcConfigs
{
    /// <summary>
    /// UcDAToolConfig.xaml 的交互逻辑
    /// </summary>
    public partial class UcDAToolConfig : UserControl
    {
        public UcDAToolConfig()
        {
            InitializeComponent();
            this.SizeChanged += UcDAToolConfig_SizeChanged;
            this.Loaded += UcDAToolConfig_Loaded;
        }

        private void UcDAToolConfig_Loaded(object sender, RoutedEventArgs e)
        {
            // At load the offset comes from radioBtnCycle; for example, a 60-wide button whose
            // left edge sits at x=100 in gridTab maps (30, 0) to X=130.
            var point = radioBtnCycle.TranslatePoint(new Point(radioBtnCycle.ActualWidth / 2, 0), this.gridTab);
            this.angleBorder.AngleOffset = point.X;
            this.angleBorder.InvalidateVisual();
        }

        private void UcDAToolConfig_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.gridCycle.Width = this.angleBorder.Width - 20;
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Checked can fire while the XAML is still being applied, before layout gives real
            // positions and widths; the Loaded handler sets the first offset instead.
            if (this.IsLoaded)
            {
                var point = (sender as RadioButton).TranslatePoint(new Point((sender as RadioButton).ActualWidth / 2, 0), this.gridTab);
                this.angleBorder.AngleOffset = point.X;
                this.angleBorder.InvalidateVisual();
            }
        }
    }
}
