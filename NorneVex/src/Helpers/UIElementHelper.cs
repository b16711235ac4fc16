/*
 * Walks the visual tree under a start node depth-first and appends every descendant whose runtime
 * type is exactly T to a list the caller supplies.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.Helpers;

public class UIElementHelper
{
    public static void FindChildren<T>(List<T> results, DependencyObject? startNode) where T : DependencyObject
    {
        int count = VisualTreeHelper.GetChildrenCount(startNode);
        for (int i = 0; i < count; i++)
        {
            DependencyObject current = VisualTreeHelper.GetChild(startNode, i);
            // Comparing type names matches only the exact type, so a subclass of T is not added,
            // though its children are still searched by the recursive call below.
            if ((current.GetType()).ToString() == typeof(T).ToString())
            {
                results.Add((T)current);
            }
            FindChildren<T>(results, current);
        }
    }
}
