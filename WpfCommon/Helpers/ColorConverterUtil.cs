/*
 * Converts colours between WPF's System.Windows.Media.Color and WinForms' System.Drawing.Color by
 * copying the alpha, red, green and blue bytes one to one, so a round trip gives back the same
 * channels.
 */
namespace WpfCommon.Helpers
{
    /// <summary>
    /// WPF 与 WinForms 颜色互转
    /// </summary>
    public static class ColorConverterUtil
    {
        public static System.Drawing.Color GetWfColor(System.Windows.Media.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static System.Windows.Media.Color GetWpfColor(System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
