// Stands in for the map library Mapsui (Mapsui.Uno.WinUI is not on the package source): the members
// PunchPage uses. The map control shows nothing; the map keeps its layers and the navigator its centre
// and resolution, so the page's buttons run without drawing tiles.
namespace Mapsui
{
    public class MPoint
    {
        public MPoint() { }
        public MPoint(double x, double y) => (X, Y) = (x, y);
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class Map
    {
        public List<Layers.ILayer> Layers { get; } = new();
        public Navigator Navigator { get; } = new();
    }

    public class Navigator
    {
        /// <summary>Meters per pixel of the usual web map zoom levels 0 to 19.</summary>
        public IReadOnlyList<double> Resolutions { get; } = Enumerable.Range(0, 20).Select(z => 156543.03392 / Math.Pow(2, z)).ToArray();
        public MPoint Center { get; private set; } = new();
        public double Resolution { get; private set; } = 156543.03392;
        public void CenterOn(MPoint center, long duration = 0) => Center = center;
        public void ZoomTo(double resolution, long duration = 0) => Resolution = resolution;
        public void ZoomIn(long duration = 0) => Resolution /= 2;
        public void ZoomOut(long duration = 0) => Resolution *= 2;
    }
}

namespace Mapsui.Extensions
{
    public static class MPointExtensions
    {
        public static MPoint ToMPoint(this (double x, double y) point) => new(point.x, point.y);
    }
}

namespace Mapsui.Projections
{
    public static class SphericalMercator
    {
        /// <summary>Degrees (EPSG:4326) to web map meters (EPSG:3857).</summary>
        public static (double x, double y) FromLonLat(double lon, double lat) =>
            (lon * 20037508.34 / 180, Math.Log(Math.Tan((90 + lat) * Math.PI / 360)) * 6378137);
    }
}

namespace Mapsui.Styles
{
    public interface IStyle { }

    public class SymbolStyle : IStyle
    {
        public object? Fill { get; set; }
        public object? Outline { get; set; }
    }
}

namespace Mapsui.Layers
{
    public interface ILayer
    {
        string Name { get; set; }
    }

    public class Layer : ILayer
    {
        public string Name { get; set; } = "";
        public Styles.IStyle? Style { get; set; }
    }

    public class MemoryLayer : Layer
    {
        public bool IsMapInfoLayer { get; set; }
    }

    public class MyLocationLayer(Map map) : Layer
    {
        public bool Enabled { get; set; }
        public MPoint MyLocation { get; private set; } = new();
        public void UpdateMyLocation(MPoint location) => MyLocation = location;
        public void UpdateMyDirection(double direction, double viewportRotation) { }
    }
}

namespace Mapsui.Tiling.Layers
{
    public class TileLayer : Mapsui.Layers.Layer { }
}

namespace Mapsui.Tiling
{
    public static class OpenStreetMap
    {
        public static Layers.TileLayer CreateTileLayer(string userAgent) => new();
    }
}

namespace Mapsui.UI.WinUI
{
    public class MapControl : Microsoft.UI.Xaml.Controls.Grid
    {
        public Map Map { get; } = new();
        public void RefreshGraphics() { }
    }
}
