/*
 * Runs the attendance home page: it navigates to the punch, records, workshift and
 * face-registration pages and runs the face check-in and check-out itself. On load,
 * UserInteractionAsync decides whether the face attendance options are shown. FaceAttendanceAsync
 * and that load step both reload the current user and query the employee service for registered
 * faces. A face punch is sent only if the GPS accuracy and the distance to a company location pass
 * the local checks in LocationIsWithinTargetMeters.
 */
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Controls;
using NorneVex.Interfaces;
using Windows.Media.Capture;
using NorneVex.Helpers;
using Windows.Storage;

namespace NorneVex.ViewModels
{
    public class AttendanceViewModel : BaseViewModel
    {
        #region Vars

        /// <summary>
        /// Used only to ask whether the signed-in user is a manager, which shows face attendance
        /// without a registered face.
        /// </summary>
        private readonly ITokenProvider _tokenProvider;

        #endregion

        #region Commands

        #region Pages

        //Records
        private readonly IAsyncRelayCommand _checkInCommand;
        /// <summary>
        /// Both punch commands open the same punch page and pass the PunchEvent as navigation data,
        /// which PunchViewModel reads to set its title and event.
        /// </summary>
        public IAsyncRelayCommand CheckInCommand => _checkInCommand;
        private readonly IAsyncRelayCommand _checkOutCommand;
        public IAsyncRelayCommand CheckOutCommand => _checkOutCommand;

        //Records
        private readonly IAsyncRelayCommand _goToAttendanceRecordsCommand;
        public IAsyncRelayCommand GoToAttendanceRecordsCommand => _goToAttendanceRecordsCommand;

        //Workshift
        private readonly IAsyncRelayCommand _goToWorkshiftsCommand;
        public IAsyncRelayCommand GoToWorkshiftsCommand => _goToWorkshiftsCommand;

        //Punch Records
        private readonly IAsyncRelayCommand _goToPunchRecordsCommand;
        public IAsyncRelayCommand GoToPunchRecordsCommand => _goToPunchRecordsCommand;

        #endregion

        #region Methods

        // Face Attendance
        private readonly IAsyncRelayCommand _addEmpFaceAttendanceCommand;
        public IAsyncRelayCommand AddEmpFaceAttendanceCommand => _addEmpFaceAttendanceCommand;

        private readonly IAsyncRelayCommand _addMyFaceCommand;
        public IAsyncRelayCommand AddMyFaceCommand => _addMyFaceCommand;

        //Attendance Location and live face attendance
        private readonly IAsyncRelayCommand _faceCheckInCommand;

        /// <summary>
        /// Unlike the punch page commands, the face commands stay on this page and run
        /// FaceAttendanceAsync with the chosen event.
        /// </summary>
        public IAsyncRelayCommand FaceCheckInCommand => _faceCheckInCommand;

        private readonly IAsyncRelayCommand _faceCheckOutCommand;

        public IAsyncRelayCommand FaceCheckOutCommand => _faceCheckOutCommand;

        #endregion

        #endregion

        #region Property

        private readonly IEmployeeService _employeeService;
        private readonly IFaceCaptureService _faceCaptureService;
        private readonly IAttendanceService _attendanceService;
        private readonly ILocationService _locationService;

        /// <summary>
        /// Starts hidden, so the face options appear only after the load step sets this to true.
        /// </summary>
        private bool _showFaceAttendance = false;
        public bool ShowFaceAttendance
        {
            get => _showFaceAttendance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetProperty(ref _showFaceAttendance, value);
            }
        }

        #region Methods

        /// <summary>
        /// Declared with new, so it hides the base method instead of overriding it; the
        /// constructor's load command binds to this version through this class.
        /// </summary>
        public new async Task UserInteractionAsync()
        {
            var employee = await GetEmployeeAsync();

            // Managers see face attendance even with no face registered; everyone else needs a
            // registered face.
            ShowFaceAttendance = (employee != null && await HasFaceAsync(employee)) || _tokenProvider.IsUserManager();
        }

        /// <summary>
        /// Reloads the user snapshot before each read, so every caller gets the current state;
        /// CurrentUser can be null, and both callers check for that.
        /// </summary>
        private async Task<EmployeeModel> GetEmployeeAsync()
        {
            await User.ReloadAsync();
            return User.CurrentUser;
        }

        /// <summary>
        /// Fetches every employee that has a face ID and matches on Id, so each check costs one
        /// full list call. The load-time result only sets visibility; FaceAttendanceAsync repeats
        /// this check before capturing.
        /// </summary>
        private async Task<bool> HasFaceAsync(EmployeeModel employee) =>
            (await _employeeService.GetAllEmployeesWithFaceId()).Any(e => e.Id == employee.Id);

        #endregion

        #endregion

        #region Methods

        #region Construct

        public AttendanceViewModel(ITokenProvider tokenProvider, IEmployeeService employeeService, IFaceCaptureService faceCaptureService,
            IAttendanceService attendanceService, ILocationService locationService, UserManager user)
        {
            _tokenProvider = tokenProvider;
            User = user;

            _faceCaptureService = faceCaptureService;
            _employeeService = employeeService;
            _attendanceService = attendanceService;
            _locationService = locationService;

            _checkInCommand = new AsyncRelayCommand(() => NavService.NavigateTo(PageUrls.PUNCH, PunchEvent.CheckIn));
            _checkOutCommand = new AsyncRelayCommand(() => NavService.NavigateTo(PageUrls.PUNCH, PunchEvent.CheckOut));
            _goToAttendanceRecordsCommand = new AsyncRelayCommand(() => NavService.NavigateTo(PageUrls.ATTENDANCE_RECORDS));
            _goToWorkshiftsCommand = new AsyncRelayCommand(() => NavService.NavigateTo(PageUrls.ATTENDANCE_WORKSHIFTS));
            _goToPunchRecordsCommand = new AsyncRelayCommand(() => NavService.NavigateTo(PageUrls.ATTENDANCE_PUNCHRECORDS));
            _addEmpFaceAttendanceCommand = new AsyncRelayCommand(() => NavService.NavigateTo(PageUrls.ADDEMPFACE));
            _addMyFaceCommand = new AsyncRelayCommand(() => NavService.NavigateTo(PageUrls.ADDMYFACE));
            _faceCheckInCommand = new AsyncRelayCommand(() => FaceAttendanceAsync(PunchEvent.CheckIn));
            _faceCheckOutCommand = new AsyncRelayCommand(() => FaceAttendanceAsync(PunchEvent.CheckOut));
            // The load step runs inside ProcessAndDoSafeAsync, as the face punch does.
            OnLoadedCommand = new AsyncRelayCommand(() => ProcessAndDoSafeAsync(UserInteractionAsync));
        }

        #endregion

        #region Face

        /// <summary>
        /// Order matters: employee, stored face, capture, accuracy, premises range, then the
        /// server's face check. The first failing step alerts and stops, so later steps never run.
        /// </summary>
        private async Task FaceAttendanceAsync(PunchEvent punchEvent)
        {
            await ProcessAndDoSafeAsync(async () =>
            {
                var employee = await GetEmployeeAsync();

                if (employee == null)
                {
                    await NavService.ShowAlert($"Something wrong with user snapshot or employee no longer exist. let's try restart the app.", AlertType.Danger);
                    return;
                }
                // Checked before capturing, so a user with no registered face is never asked for a photo.
                if (!await HasFaceAsync(employee))
                {
                    await NavService.ShowAlert($"Employee have never register his/her face.", AlertType.Danger);
                    return;
                }

                var result = await _faceCaptureService.CaptureFaceAsync();
                if (result == null)
                {
                    await NavService.ShowAlert($"Please make sure you're facing straight and the light is in optimal condition.", AlertType.Danger);
                    return;
                }

                var locations = await _attendanceService.GetLocations();
                var currentLocation = await _locationService.GetLocation();

                // A missing accuracy counts as 0, so it passes this check and adds no tolerance.
                // An accuracy of 50 m passes and widens the range by 50 m; 130 m stops here.
                var currentLocationAccuracy = currentLocation.AccuracyMeters ?? 0;
                if (currentLocationAccuracy > 120)
                {
                    await NavService.ShowAlert($"Low Accuracy Level! We are getting imprecise GPS signal because you're using low level or broken devices. Act fast to move into open space and keep your device stable on a higher place.", AlertType.Warning);
                    return;
                }

                // The reported accuracy becomes the tolerance. A location with a
                // CheckInMaxDistance of 100 and an accuracy of 50 accepts a position up to 150 m
                // away.
                var hasWithinRange = LocationIsWithinTargetMeters(currentLocation, locations, currentLocationAccuracy);
                if (!hasWithinRange)
                {
                    await NavService.ShowAlert($"Sorry, you're not in the premise range. Please moovvee closer to your work area and make sure your GPS strength is precise. error 4", AlertType.Warning);
                    return;
                }

                // The server compares the photo with the registered face and records the punch.
                await _attendanceService.FaceAttendance(new FaceRecoginitionModel { Event = punchEvent, ImageData = await result.ConvertIntoMediaModelAsync() });
                await NotifyAsync($"Your {punchEvent} was recorded.");
            });
            // IsSuccess and ErrorMessage are read after the wrapper returns. The early returns
            // above have already shown their own alerts.
            if (!IsSuccess) await NavService.ShowAlert(ErrorMessage, AlertType.Danger);
        }

        /// <summary>
        /// Whether the position lies within a location's check-in distance, widened by the tolerance.
        /// </summary>
        private static bool LocationIsWithinTargetMeters(DeviceLocation position, LocationModel[] locations, double toleranceMeters)
        {
            // Converts degrees to radians for the trigonometric functions.
            static double Rad(double degrees) => degrees * Math.PI / 180;
            return locations.Any(l =>
            {
                // Haversine term: h = sin²(Δlat/2) + cos(lat1)·cos(lat2)·sin²(Δlon/2), with both
                // latitudes in radians.
                var h = Math.Pow(Math.Sin(Rad(l.Latitude - position.Latitude) / 2), 2)
                    + Math.Cos(Rad(position.Latitude)) * Math.Cos(Rad(l.Latitude)) * Math.Pow(Math.Sin(Rad(l.Longitude - position.Longitude) / 2), 2);
                // Great-circle distance is 2·R·asin(√h), with R = 6,371,000 m. A 0.001° latitude
                // difference gives h ≈ 7.6e-11 and a distance of about 111 m. Any stops at the
                // first location in range, and an empty array yields false, which leads to the
                // out-of-range alert.
                return 2 * 6371000 * Math.Asin(Math.Sqrt(h)) <= l.CheckInMaxDistance + toleranceMeters;
            });
        }

        #endregion

        #endregion
    }
}
