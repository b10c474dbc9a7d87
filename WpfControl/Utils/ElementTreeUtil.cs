using System.Windows;
using System.Windows.Media;

namespace WpfControl.Utils
{
    /// <summary>
    /// 元素树查找
    /// </summary>
    public static class ElementTreeUtil
    {
        /// <summary>
        /// 最近的类型为 T 的可视祖先 (the element itself included), or null.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject element) where T : DependencyObject
        {
            while (element != null && !(element is T))
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return element as T;
        }
    }
}
