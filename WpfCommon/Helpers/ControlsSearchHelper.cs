/*
 * Walks the visual tree depth-first from a parent and collects every descendant of type T in
 * pre-order; the parent itself is never included.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace WpfCommon.Helpers
{
    /// <summary>
    /// 可视树查找
    /// </summary>
    public static class ControlsSearchHelper
    {
        /// <summary>
        /// 所有类型为 T 的可视子孙
        /// </summary>
        public static List<T> GetChildObjects<T>(DependencyObject parent) where T : DependencyObject
        {
            List<T> children = new List<T>();
            // A null parent gives an empty list, not an exception.
            if (parent == null)
            {
                return children;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                {
                    children.Add(found);
                }
                // Recursion also goes below a match, so a T nested inside another T comes after
                // its ancestor in the list.
                children.AddRange(GetChildObjects<T>(child));
            }
            return children;
        }
    }
}
