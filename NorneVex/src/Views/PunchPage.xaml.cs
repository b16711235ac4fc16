using System.Threading;
using Mapsui;
using Mapsui.Extensions;
using Mapsui.Projections;
using Mapsui.Styles;
using Mapsui.Tiling;
using Mapsui.Tiling.Layers;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Uno.Extensions;
using Mapsui.Layers;
using NorneVex.Controls;
using NorneVex.Interfaces;
using NorneVex.ViewModels;
using NorneVex.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;


namespace NorneVex.Views;

public sealed partial class PunchPage : BasePage
{
    private ILocationService _locationService;
    private PeriodicTimer _locationUpdateTimer;
    private PeriodicTimer _clockTimer;
    private PeriodicTimer _updateCompanyLocationTimer;
    private bool _isCompanyLocationsSet = false;
    
    public string Clock
    {
        set => SetValue(ClockProperty, value);
    }
    
    public static readonly DependencyProperty ClockProperty = DependencyProperty.Register(
        nameof(Clock),
        typeof(string),
        typeof(PunchPage),
        new PropertyMetadata(null));
    
    public bool IsLocationServiceEnabled
    {
        set => SetValue(IsLocationServiceEnabledProperty, value);
    }
    
    public static readonly DependencyProperty IsLocationServiceEnabledProperty = DependencyProperty.Register(
        nameof(IsLocationServiceEnabled),
        typeof(bool),
        typeof(PunchPage),
        new PropertyMetadata(false));

    public const double MAX_ZOOM_OUT = 15;

    public PunchViewModel ViewModel => (PunchViewModel)DataContext;

    public Map MapField => _map.Map;

    private MyLocationLayer _myLocationLayer;

    private MemoryLayer _locationsLayer;
    
    public PunchPage(PunchViewModel viewModel, ILocationService locationService)
    {
        DataContext = viewModel;
        _locationService = locationService;
        InitializeComponent();
        ViewModels.Add(viewModel);

        // Configure Map Layers
        ConfigureMap();
        
        // Show on time of punch card using timer
        _clockTimer = new PeriodicTimer(TimeSpan.FromSeconds(1));
        FindMyLocationClicked(this, null);
    }

    private void ConfigureMap()
    {
        AddOpenStreetMapLayer();
        
        var myLocationLayer = new MyLocationLayer(_map.Map)
        {
            // Global
            Enabled = true,
            Style = new SymbolStyle
            {
                Fill = null,
                Outline = null
            },
            Name = "My Location Layer"            
        };
        _myLocationLayer = myLocationLayer;
        // Iniial location
        var initialPosition = SphericalMercator.FromLonLat(120.9842, 14.5995).ToMPoint();
        // The marker starts at this fixed point until a real fix arrives; any other starting spot
        // must also be passed through SphericalMercator, since the map works in EPSG:3857 meters,
        // not degrees.
        myLocationLayer.UpdateMyLocation(initialPosition);
        myLocationLayer.UpdateMyDirection(0, 0);
        
        _locationsLayer = new MemoryLayer
        {
            Name = "Punch Locations",
            IsMapInfoLayer = true
        };

        // Layers draw in the order added, so the tile layer is added first and sits underneath,
        // with punch locations on top.
        _map.Map.Layers.Add(myLocationLayer);
        _map.Map.Layers.Add(_locationsLayer);
    }

    private async void FindMyLocationClicked(object sender, RoutedEventArgs e)
    {
        try
        {
            // This call runs from an async void handler, so any exception must be caught here or
            // it would go unobserved and can crash the app.
            var location = await _locationService.GetLocation();
            
            // A null fix leaves the map and marker unchanged and gives the user no feedback.
            if (location == null) return;

            // MoveToHome zooms in (centred on the fixed home coordinates) before MoveTo, so the
            // view ends on the reported position.
            MoveToHome(_map.Map.Navigator);
            MoveTo(location.Longitude, location.Latitude);

            // Update blue dot location
            if (_myLocationLayer is { Style: SymbolStyle style })
            {
                var point = SphericalMercator.FromLonLat(location.Longitude, location.Latitude).ToMPoint();
            
                _myLocationLayer.UpdateMyLocation(point);
            }
        }
        catch (Exception ex)
        {
            // Handle error
            System.Diagnostics.Debug.WriteLine($"Error getting location: {ex.Message}");
        }
    }
    
    private void OnZoomInClicked(object sender, RoutedEventArgs e)
    {
        // The argument is the animation length in milliseconds; the refresh redraws at once rather
        // than waiting for the next render pass.
        _map.Map.Navigator.ZoomIn(500); // optional duration
        _map.RefreshGraphics();
    }

    private void OnZoomOutClicked(object sender, RoutedEventArgs e)
    {
        _map.Map.Navigator.ZoomOut(500); // optional duration
        _map.RefreshGraphics();
    }

    /// <summary>
    /// Call this when the "Find my location" button is clicked.
    /// </summary>
    /// <param name="longitude">Longitude in degrees (decimal degrees, e.g., 15.08)</param>
    /// <param name="latitude">Latitude in degrees (decimal degrees, e.g., 49.24)</param>
    private void MoveTo(double longitude, double latitude)
    {
        // Convert from lon/lat (EPSG:4326) to SphericalMercator (EPSG:3857)
        var mercator = SphericalMercator.FromLonLat(longitude, latitude);

        // Create a point in the projected coordinate system
        var point = new Mapsui.MPoint(mercator.x, mercator.y);

        // Move the map to the target location
        _map.Map.Navigator.CenterOn(point, 500);
    }
    
    private void MoveToHome(Mapsui.Navigator navigator)
    {        
        // Coordinates in degrees
        const double lattitude = 14.5995;
        const double longitude = 120.9842;

        // Convert to SphericalMercator
        var sp = SphericalMercator.FromLonLat(longitude, lattitude);
        
        // Calcualte before zooming
        var zoomLevel = _map.Map.Navigator.Resolutions[5];
        
        // Move and zoom
        navigator.CenterOn(new Mapsui.MPoint(sp.x, sp.y));
        
        navigator.ZoomTo(zoomLevel, 500);
    }
    
    private void SetClock()
    {
        // The "hh" and "tt" format gives a 12-hour clock with an AM/PM marker taken from the
        // current culture, e.g. 02:05:09 PM.
        Clock = DateTime.Now.ToString("hh:mm:ss tt");
    }
    
    private void AddOpenStreetMapLayer()
    {
        var osmLayer = OpenStreetMap.CreateTileLayer("Lornetia Mobile App via OSM Map APIs v9.0.167");

        // A null style leaves the tile layer with no default style applied.
        osmLayer.Style = null; // To apply custom style null was needed (no default style)
        osmLayer.Name = nameof(OpenStreetMap);

        _map.Map.Layers.Add(osmLayer);        
    }
}
