/*
 * Pairs a page type with its route; NavigationRoute and NavigationService store these.
 */
namespace NorneVex;

public class PageRoute
{
    public Type PageTyp { get; private set; }

    public string Route { get; private set; }
    
    public PageRoute(Type pageType, string route)
    {
        PageTyp = pageType;
        Route = route;
    }
}
