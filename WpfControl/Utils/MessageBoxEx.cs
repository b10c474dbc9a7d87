/*
 * Shows a modal WPF message box with a single OK button, either with the warning icon or with the
 * error icon. Both calls block until the user closes the box.
 */
using System.Windows;

namespace WpfControl.Utils
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class MessageBoxEx
    {
        public static void ShowWarning(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void ShowError(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
