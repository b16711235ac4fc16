/*
 * Asks for location access and, when it is granted, creates a high-accuracy Geolocator that
 * reports every 500 milliseconds and subscribes to its position and status events. A static flag
 * on InitializeLocationUpdates makes the access request run at most once per process, whatever the
 * number of instances. Each position event reads the current position again and passes its
 * latitude and longitude to SetLocation as a CLLocation. LocationListener writes each coordinate
 * it receives to the console.
 */
using Windows.Devices.Geolocation;
using CoreLocation;
using NorneVex.Interfaces;

namespace NorneVex.Services;

public class LocationService : ILocationService
{
    private static bool _isAlreadyRequestForUpdates;
    
    private PeriodicTimer? _locationTimer;
    private Geolocator? _locator;
    
    private void OnLocationChanged(Geolocator sender, PositionChangedEventArgs args)
    {
        var location = sender.GetGeopositionAsync().AsTask().GetAwaiter().GetResult();
        
        SetLocation(new CLLocation(location.Coordinate.Latitude, location.Coordinate.Longitude));
    }
    private void OnStatusChanged(Geolocator sender, StatusChangedEventArgs args)
    {
    }
    
    private void SetLocation(CLLocation location)
    {
    }
    
    public async Task InitializeAsync()
    {
        var result = await Geolocator.RequestAccessAsync();
        
        switch (result)
        {
            case GeolocationAccessStatus.Allowed:
                // The locator is kept in a field, so the subscriptions below live as long as
                // this service is referenced.
                var geoLocator = new Geolocator
                {
                    DesiredAccuracy = PositionAccuracy.High,
                    ReportInterval = 500
                };
                
                geoLocator.PositionChanged += OnLocationChanged;
                geoLocator.StatusChanged += OnStatusChanged;
                _locator = geoLocator;
                return;
            default:
                break;
        }
    }

    public async Task InitializeLocationUpdates()
    {
        if(_isAlreadyRequestForUpdates) return;
        // The flag is set before awaiting, so a call made while the first is still running returns
        // at once, and a denied request is not asked again.
        _isAlreadyRequestForUpdates = true;
        await InitializeAsync();
    }
}

class LocationListener : CLLocationManagerDelegate
{
    public override void LocationsUpdated(CLLocationManager manager, CLLocation[] locations)
    {
        foreach (var location in locations)
            Console.WriteLine($"lat: {location.Coordinate.Latitude}; lng: {location.Coordinate.Longitude}");
    }

    public override void AuthorizationChanged(CLLocationManager manager, CLAuthorizationStatus status)
    {
    }
}
