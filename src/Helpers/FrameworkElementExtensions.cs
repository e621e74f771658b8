using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TalnoNor.Helpers
{
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// The nearest element of type T among the element itself and its visual parents, up to the
        /// list box; null when there is none inside it.
        /// </summary>
        public static T FindParentInListBox<T>(this FrameworkElement element, ListBox listBox) where T : DependencyObject
        {
            DependencyObject current = element;
            while (current != null && current != listBox)
            {
                T found = current as T;
                if (found != null)
                {
                    return found;
                }
                current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }
            return null;
        }
    }
}
