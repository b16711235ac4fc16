namespace NorneVex;

/// <summary>
/// Process-wide table mapping route strings to page types.
/// </summary>
public class NavigationRoute
{
    /// <summary>
    /// Static, so the registered routes are shared by the whole process and survive any
    /// NavigationService instance.
    /// </summary>
    private static HashSet<PageRoute> _pageRoute = new HashSet<PageRoute>();
    public static void Register(string route, Type pageType)
    {
        // Registration is keyed by route string only: a second call with an already registered
        // route is ignored, even if it names a different page type, so the first registration
        // wins. The HashSet alone would not dedupe because PageRoute does not override equality.
        if (!_pageRoute.Any(r => r.Route == route))
        {
            _pageRoute.Add(new PageRoute(pageType, route));
        }
    }

    /// <summary>
    /// The page type registered for the route, or null.
    /// </summary>
    public static Type GetPageType(string route) => _pageRoute.FirstOrDefault(r => r.Route == route)?.PageTyp;

    /// <summary>
    /// The route registered for the page type, or null.
    /// </summary>
    public static string GetRoute(Type pageType) => _pageRoute.FirstOrDefault(r => r.PageTyp == pageType)?.Route;
}
