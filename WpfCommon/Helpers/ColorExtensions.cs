/*
 * Extension methods that move between a SolidColorBrush and its Color; ToBrush creates a new brush
 * on each call.
 */
using System.Windows.Media;

namespace WpfCommon.Helpers
{
    /// <summary>
    /// 画刷与颜色扩展
    /// </summary>
    public static class ColorExtensions
    {
        public static Color ToColor(this SolidColorBrush brush)
        {
            return brush.Color;
        }

        public static SolidColorBrush ToBrush(this Color color)
        {
            return new SolidColorBrush(color);
        }
    }
}
