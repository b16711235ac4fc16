using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Constants;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Constants;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
using NorneVex.Interfaces;

namespace NorneVex.ViewModels
{
    /// <summary>
    /// Records a single check in or check out at the device's current position.
    /// </summary>
    public class PunchViewModel : BaseViewModel
    {
        #region Vars

        private readonly IAttendanceService _service;
        private readonly ILocationService _locationService;
        private readonly IDeviceService _deviceService;

        private PunchEvent? _punchEvent;
        private string _title;
        private List<LocationModel> _companyLocations;
        private readonly IAsyncRelayCommand _submitCommand;

        #endregion

        #region Property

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

            _submitCommand = new AsyncRelayCommand(async (o, arg) => await SubmitActionAsync(o));
            // Started without awaiting, so locations may still be empty when the page first shows.
            // Any exception from it is not observed here.
            GetCompanyLocationsAsync();
        }

        #endregion

        #region Class

        public async Task UserInteractionAsync()
        {
            // Defaults to check out when no argument arrives or no enum name matches the passed
            // value.
            var punchEvent = PunchEvent.CheckedOut;
            if (Arg != null)
            {
                var jsonArg = Arg as string;
                var dataTransfer = jsonArg?.Deserialize<DataTransferModel>();
                var data = dataTransfer?.Filled[Attrs.Data];
                var punchEvents = Enum.GetValues(typeof(PunchEvent)).Cast<PunchEvent>();
                // Matches the enum name exactly and is case sensitive. When nothing matches, the
                // default from above is kept only if the out value is left unchanged.
                _ = punchEvents.TryGetFirst(f => f.ToString() == data, out punchEvent);
            }
            _punchEvent = punchEvent;
            Title = $"{_punchEvent.ToString()}";
            await DelayerAsync();
        }

        private async Task SubmitActionAsync(object data)
        {
            if (_punchEvent == null)
            {
                await _deviceService.AlertAsync($"Invalid Punch Event, Please go back and tap Check In / Check Out.", "404");
                return;
            }
            // Mock rejection happens inside the guarded block, so it alerts and returns without
            // submitting anything.
            await ExceptionService.ResultFromExceptionAsync(_service, CancelToken, async () =>
            {
                await _deviceService.WaitingAsync();
                var currentLocation = await _deviceService.GetCurrentLocationAsync();

                var isMockLocation = currentLocation.IsMocked || currentLocation.IsFromMockProvider;
                if (isMockLocation)
                {
                    await _deviceService.AlertAsync($"Location Service status unreliable. Make sure you are using original manufactured Operating System and Turn off your GPS Plugins.", t: "Warning");
                    return;
                }

                var currentDateTime = DateTime.Now;
                // Takes the base offset, which ignores daylight saving; for UTC+5:30 it sends
                // "5.5".
                var currentDeviceUTC = TimeZoneInfo.Local.BaseUtcOffset;

                var attendance = new AttendanceRecordModel()
                {
                    DeviceName = _deviceService.GetDeviceName(),
                    Latitude = currentLocation.Latitude,
                    Longitude = currentLocation.Longitude,
                    PunchEvent = _punchEvent.Value,
                    Date = currentDateTime.Date,
                    UTC = $"{currentDeviceUTC.TotalHours}",
                    CC = _deviceService.CountryCode(),
                };
                // Every event other than CheckedIn is sent as a check out.
                switch (_punchEvent.Value)
                {
                    case PunchEvent.CheckedIn:
                        _ = await _service.CheckInAsync(attendance);
                        break;
                    default:
                        _ = await _service.CheckOutAsync(attendance);
                        break;
                }


                await _deviceService.ToastAsync($"Your {_punchEvent.Value} was recorded.");
                // Only reached after the service call returns, so a failed submit keeps the user
                // on the page.
                await _deviceService.GoBackAsync();

            }, e =>
            {
                _ = _deviceService.AlertAsync($"{e.Message}", "Error");
            });
        }

        /// <summary>
        /// An empty premises list only shows a toast and leaves CompanyLocations unset.
        /// </summary>
        private async Task GetCompanyLocationsAsync()
        {
            LocationModel[] locations = await _locationService.GetLocationsAsync();
            if (locations.Length != 0)
            {
                CompanyLocations = [.. locations];
            }
            else
            {
                var message = "Operation Premises are not found.";
                _deviceService.ToastAsync(message);
            }
        }

        #endregion

        #endregion
    }
}
