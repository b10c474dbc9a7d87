using System.Reflection;
using System.Windows;

namespace WpfControl.Controls
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public class WindowBase : Window
    {
        private static readonly FieldInfo ShowingAsDialog = typeof(Window).GetField("_showingAsDialog", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// 是否由 ShowDialog 打开; only such a window takes a DialogResult.
        /// </summary>
        public static bool IsModal(Window window)
        {
            return (bool)ShowingAsDialog.GetValue(window);
        }
    }
}
