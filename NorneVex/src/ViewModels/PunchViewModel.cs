/*
 * Sends a GPS punch for the check-in or check-out event passed by the attendance page. On load it
 * fetches the company locations and then reads the punch event from the navigation data.
 * Submitting reads the position at that moment and sends the device name, device ID, coordinates
 * and event to the attendance service through SendAsync. There is no local accuracy or range
 * check; the range decision is left to the service.
 */
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Controls;
using NorneVex.Interfaces;
using NorneVex.Helpers;

namespace NorneVex.ViewModels
{
    public class PunchViewModel : BaseViewModel
    {
        #region Vars

        private readonly IAttendanceService _service;
        private readonly ILocationService _locationService;
        private readonly IDeviceService _deviceService;

        /// <summary>
        /// Null until UserInteractionAsync runs after load; after that it always holds an event.
        /// </summary>
        private PunchEvent? _punchEvent;
        private string _title;
        private List<LocationModel> _companyLocations;
        private readonly IAsyncRelayCommand _submitCommand;

        #endregion

        #region Property

        /// <summary>
        /// The private setter raises no change notification, so a view sees new locations only if
        /// it reads the property after they are set.
        /// </summary>
        public List<LocationModel> CompanyLocations
        {
            get => _companyLocations;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                _companyLocations = value;
            }
        }
        public string Title
        {
            get => _title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _title = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Commands

        public IAsyncRelayCommand SubmitCommand => _submitCommand;

        #endregion

        #region Methods

        #region Construct

        public PunchViewModel(IAttendanceService service, ILocationService locationService, IDeviceService deviceService)
        {
            _service = service;
            _locationService = locationService;
            _deviceService = deviceService;

            _submitCommand = new AsyncRelayCommand(SubmitActionAsync);
            // The locations and the punch event are read once the page has loaded.
            OnLoadedCommand = new AsyncRelayCommand(async () =>
            {
                await ProcessAndDoSafeAsync(GetCompanyLocationsAsync);
                await UserInteractionAsync();
            });
        }

        #endregion

        #region Class

        public async Task UserInteractionAsync()
        {
            // Defaults to check out when the page is opened without a punch event.
            var punchEvent = NavigationData as PunchEvent? ?? PunchEvent.CheckOut;
            _punchEvent = punchEvent;
            // The title is the enum name, such as CheckIn.
            Title = $"{_punchEvent.ToString()}";
            await Task.CompletedTask;
        }

        private async Task SubmitActionAsync()
        {
            // Since loading always sets the event, this only triggers if submit runs before the
            // load step has finished.
            if (_punchEvent == null)
            {
                await NavService.ShowAlert($"Invalid Punch Event, Please go back and tap Check In / Check Out.", AlertType.Warning);
                return;
            }
            // Location switched off or refused, and a position out of the work locations' range
            // (the server refuses it), each show their message; a failed punch keeps the user on
            // the page.
            await SendAsync(async () =>
            {
                // The position is read at submit time, so it reflects where the user is when
                // tapping, not when the page opened.
                var currentLocation = await _locationService.GetLocation();

                var attendance = new PunchModel()
                {
                    DeviceName = _deviceService.GetDeviceInfo().Name,
                    DeviceId = _deviceService.GetDeviceId(),
                    Latitude = currentLocation.Latitude,
                    Longitude = currentLocation.Longitude,
                    Event = _punchEvent.Value,
                };
                // The returned value is discarded; SendAsync decides how the outcome is shown.
                _ = await _service.Punch(attendance);
            });
        }

        private async Task GetCompanyLocationsAsync()
        {
            LocationModel[] locations = await _service.GetLocations();
            // An empty result only shows a notice and leaves CompanyLocations as it was, which is
            // null on the first load.
            if (locations.Length != 0)
            {
                // The spread copies the array into a new List, so later changes to the list do not
                // touch the returned array.
                CompanyLocations = [.. locations];
            }
            else
            {
                var message = "Operation Premises are not found.";
                await NotifyAsync(message);
            }
        }

        #endregion

        #endregion
    }
}
