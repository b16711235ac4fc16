using NorneVex.Helpers;

namespace NorneVex.Controls;

public static class ControlExtensions
{
    /// <summary>
    /// The first element of type T below node (depth first), or null.
    /// </summary>
    public static T? GetFirstDescendant<T>(this DependencyObject node) where T : DependencyObject
    {
        var found = new List<T>();
        UIElementHelper.FindChildren(found, node);
        return found.FirstOrDefault();
    }

    /// <summary>
    /// The point moved by the transform (WinUI's TransformPoint).
    /// </summary>
    public static Windows.Foundation.Point Transform(this GeneralTransform transform, Windows.Foundation.Point point) => transform.TransformPoint(point);

    extension(RefreshContainer container)
    {
        /// <summary>
        /// The container's refresh indicator (WinUI's Visualizer).
        /// </summary>
        public RefreshVisualizer RefreshVisualizer => container.Visualizer;
    }
}
