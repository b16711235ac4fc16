/*
 * Shows a page with an airport list that a pull-to-refresh fills. Once the RefreshContainer has
 * loaded, its RefreshRequested event is routed to OnRefreshRequest. That handler resolves services
 * from App.IocHost, authenticates, fetches airports for "GO", and replaces the contents of the
 * Airports collection with wrapped items.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using NorneVex.Wrappers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using Newtonsoft.Json;

namespace NorneVex.Views;

public sealed partial class TestPage : Page
{
    private readonly PeriodicTimer _timer;
    public ObservableCollection<AirportWrapper> Airports { get; set => field = value; }
    private float _speed;
    public TestPage()
    {
        // The collection is created before InitializeComponent runs, so it already exists while
        // the page's markup is built.
        Airports = new ObservableCollection<AirportWrapper>();
        InitializeComponent();
        this.Loaded += OnPageLoaded;
    }

    private void OnPageLoaded(object sender, RoutedEventArgs e)
    {
    }

    private void BeginAnimation(object sender, RoutedEventArgs e)

    {
    }

    private async void OnRefreshRequest(RefreshContainer sender, RefreshRequestedEventArgs args)
    {
        // The deferral keeps the refresh in progress across the awaits below until Complete is
        // called at the end.
        var deferral = args.GetDeferral();


        var essService = App.IocHost.GetRequiredService<IEssService>();

        _refreshContainer.Visibility = Visibility.Visible;
        _refreshContainer.RequestRefresh();

    await Task.Delay(10000); // Simulate a delay for the refresh operation

    var tokenProvider = App.IocHost.GetRequiredService<ITokenProvider>();
        var authService = App.IocHost.GetRequiredService<IAuthService>();

        var credentials = tokenProvider.ExternalPostLogin(new IntPtr());
        var authResult = await authService.AuthenticateAsync();


        var result = await essService.GetAirports("GO");
        // A null result leaves the current list as it is. Otherwise the list is cleared and
        // refilled, so items are replaced rather than appended.
        if (result is not null)
        {
            Airports.Clear();
            foreach (var item in result.Items)
            {
                Airports.Add(new AirportWrapper(item));

            }

        }

        deferral.Complete();
    }




    private void _refreshContainer_Loaded(object sender, RoutedEventArgs e)
    {
        // The refresh handler is attached only after the container raises Loaded.
        _refreshContainer.RefreshRequested += OnRefreshRequest;
    }
}
