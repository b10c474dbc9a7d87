using System.Windows;

namespace WpfControl.Utils
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class MessageBoxEx
    {
        public static MessageBoxResult ShowWarning(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static MessageBoxResult ShowError(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
