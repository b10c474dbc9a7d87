using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfControl.Controls
{
    /// <summary>
    /// 带指针的边框: a border whose top edge carries a pointer at AngleOffset, pointing up at the
    /// tab it belongs to. Set AngleOffset, then InvalidateVisual.
    /// </summary>
    public class AngleBorder : Border
    {
        /// <summary>
        /// 指针高度, kept free above the content by the top padding.
        /// </summary>
        private const double AngleHeight = 8;

        public AngleBorder()
        {
            Padding = new Thickness(0, AngleHeight, 0, 0);
        }

        /// <summary>
        /// 指针在上边的 x 位置
        /// </summary>
        public double AngleOffset { get; set; }

        protected override void OnRender(DrawingContext dc)
        {
            double width = ActualWidth;
            double height = ActualHeight;
            double x = System.Math.Max(AngleHeight, System.Math.Min(width - AngleHeight, AngleOffset));
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(new Point(0, AngleHeight), true, true);
                context.LineTo(new Point(x - AngleHeight, AngleHeight), true, false);
                context.LineTo(new Point(x, 0), true, false);
                context.LineTo(new Point(x + AngleHeight, AngleHeight), true, false);
                context.LineTo(new Point(width, AngleHeight), true, false);
                context.LineTo(new Point(width, height), true, false);
                context.LineTo(new Point(0, height), true, false);
            }
            geometry.Freeze();
            dc.DrawGeometry(Background, new Pen(BorderBrush ?? Brushes.Gray, BorderThickness.Top), geometry);
        }
    }
}
