using System.Runtime.CompilerServices;
using Windows.Media.Capture;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Constants;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Constants;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
using NorneVex.Interfaces;
using Windows.Storage;

namespace NorneVex.ViewModels
{
    /// <summary>
    /// Drives the attendance hub page: navigation to the record, shift and punch pages, plus face
    /// enrolment checks and face-verified check in and check out.
    /// </summary>
    public class AttendanceViewModel : BaseViewModel
    {
        #region Vars

        private readonly ITokenProvider _tokenProvider;

        #endregion

        #region Commands

        #region Pages

        //Records
        private readonly IAsyncRelayCommand _checkInCommand = new AsyncRelayCommand(async (o, arg) => await Shell.Current.GoToAsync($"{Routes.AttendanceRecords}"));
        public IAsyncRelayCommand CheckInCommand => _checkInCommand;
        private readonly IAsyncRelayCommand _checkOutCommand = new AsyncRelayCommand(async (o, arg) => await Shell.Current.GoToAsync($"{Routes.AttendanceRecords}"));
        public IAsyncRelayCommand CheckOutCommand => _checkOutCommand;

        //Records
        private readonly IAsyncRelayCommand _goToAttendanceRecordsCommand = new AsyncRelayCommand(async (o, arg) => await Shell.Current.GoToAsync($"{Routes.AttendanceRecords}"));
        public IAsyncRelayCommand GoToAttendanceRecordsCommand => _goToAttendanceRecordsCommand;

        //Workshift
        private readonly IAsyncRelayCommand _goToWorkshiftsCommand = new AsyncRelayCommand(async (o, arg) => await Shell.Current.GoToAsync($"{Routes.EmployeeWorkshifts}"));
        public IAsyncRelayCommand GoToWorkshiftsCommand => _goToWorkshiftsCommand;

        //Punch Records
        private readonly IAsyncRelayCommand _goToPunchRecordsCommand = new AsyncRelayCommand(async (o, arg) => await Shell.Current.GoToAsync($"{Routes.AttendancePunchRecord}"));
        public IAsyncRelayCommand GoToPunchRecordsCommand => _goToPunchRecordsCommand;

        #endregion

        #region Methods

        // Face Attendance
        private readonly IAsyncRelayCommand _addEmpFaceAttendanceCommand = new AsyncRelayCommand(async (o, arg) => await Shell.Current.GoToAsync($"{Routes.EmployeeAttendanceFace}"));
        public IAsyncRelayCommand AddEmpFaceAttendanceCommand => _addEmpFaceAttendanceCommand;

        /// <summary>
        /// Built in the constructor because these commands call instance methods, which a field
        /// initializer cannot reference.
        /// </summary>
        private readonly IAsyncRelayCommand _addMyFaceCommand;
        public IAsyncRelayCommand AddMyFaceCommand => _addMyFaceCommand;

        //Attendance Location and live face attendance
        private readonly IAsyncRelayCommand _faceCheckInCommand;

        public IAsyncRelayCommand FaceCheckInCommand => _faceCheckInCommand;

        private readonly IAsyncRelayCommand _faceCheckOutCommand;

        public IAsyncRelayCommand FaceCheckOutCommand => _faceCheckOutCommand;

        #endregion

        #endregion

        #region Property

        private readonly IEmployeeService _employeeService;
        private readonly IFaceCaptureService _faceCaptureService;

        private bool _showFaceAttendance = false;
        public bool ShowFaceAttendance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showFaceAttendance = value;
            }
        }

        #region Methods

        /// <summary>
        /// Hides the base method through "new", so it only runs when called through this type.
        /// </summary>
        public new async Task UserInteractionAsync()
        {
            await _deviceService.WaitingAsync();

            var user = UserHelper.GetUser(_tokenProvider);
            var employee = await _employeeService.GetAsync(user.Id);

            // Admins see face attendance even with no employee record; everyone else needs a
            // verified employee.
            ShowFaceAttendance = (employee != null && employee.IsVerified) || user.IsAdmin;
        }

        #endregion

        #endregion

        #region Methods

        #region Construct

        public AttendanceViewModel(ITokenProvider tokenProvider, IEmployeeService employeeService, IFaceCaptureService faceCaptureService)
            : base(tokenProvider)
        {
            _tokenProvider = tokenProvider;

            _faceCaptureService = faceCaptureService;
            _employeeService = employeeService;

            _addMyFaceCommand = new AsyncRelayCommand(async (o, arg) => await AddMyFaceAsync());
            _faceCheckInCommand = new AsyncRelayCommand(async (o, arg) => await FaceCheckInAsync());
            _faceCheckOutCommand = new AsyncRelayCommand(async (o, arg) => await FaceCheckOutAsync());
        }

        #endregion

        #region Face

        /// <summary>
        /// Compares a fresh scan with the stored face and reports the score; nothing is saved. Each
        /// early failure navigates back to the attendance page with a "Status" message instead of
        /// raising an alert.
        /// </summary>
        private async Task AddMyFaceAsync()
        {
            var user = UserHelper.GetUser(_tokenProvider);
            var employee = await _employeeService.GetAsync(user.Id);
            if (employee == null)
            {
                KeyValuePair<string, string> val = new("Status", $"Something wrong with user snapshot or employee no longer exist. let's try restart the app.");
                DataTransferModel dataTransfer = new([val]);
                await Shell.Current.GoToAsync($"{Routes.EmployeeAttendance}?{Attrs.Data}={dataTransfer.Serialize()}");
                return;
            }

            // The scan runs before the stored face is checked, so an employee with nothing
            // enrolled still goes through the camera first.
            var result = await _faceCaptureService.CaptureFaceScanAsync();

            if (!result.Success)
            {
                KeyValuePair<string, string> val = new("Status", $"Please make sure you're facing straight and the light is in optimal condition.");
                DataTransferModel dataTransfer = new([val]);
                await Shell.Current.GoToAsync($"{Routes.EmployeeAttendance}?{Attrs.Data}={dataTransfer.Serialize()}");
                return;
            }

            if (employee.FaceEmbedding == null)
            {
                KeyValuePair<string, string> val = new("Status", $"Employee have never register his/her face.");
                DataTransferModel dataTransfer = new([val]);
                await Shell.Current.GoToAsync($"{Routes.EmployeeAttendance}?{Attrs.Data}={dataTransfer.Serialize()}");
                return;
            }

            // The flag is true when the embedding is not exactly 128 floats, and that case is
            // rejected.
            var isValid = result.Embedding!.Length != 128;
            if (isValid)
            {
                KeyValuePair<string, string> val = new("Status", $"Please make sure you're facing straight and the light is in optimal condition.");
                DataTransferModel dataTransfer = new([val]);
                await Shell.Current.GoToAsync($"{Routes.EmployeeAttendance}?{Attrs.Data}={dataTransfer.Serialize()}");
                return;
            }

            var stored = employee.FaceEmbedding.DeserializeFloatArray();
            var score = _faceCaptureService.GetCosineSimilarity(result.Embedding, stored);
            // Uses a strict 0.65 cut-off, while check in and check out accept 0.6 and above. For
            // example, a score of 0.62 fails here but passes at check in.
            var verified = score > 0.65;
            var message = $"Verified: {verified}\nScore: {score:F4}";
            var t = verified ? "Success" : "Error";

            await _deviceService.ToastAsync(message);
            await _deviceService.AlertAsync(message, t, "Ok");
        }

        /// <summary>
        /// Order matters: employee, stored face, live scan, mocked location, accuracy, premises
        /// range, then similarity. The first failing step alerts and stops, so later steps never
        /// run.
        /// </summary>
        private async Task FaceCheckInAsync()
        {
            await _deviceService.WaitingAsync();

            var user = UserHelper.GetUser(_tokenProvider);
            var employee = await _employeeService.GetAsync(user.Id);

            if (employee == null)
            {
                await _deviceService.AlertAsync($"Something wrong with user snapshot or employee no longer exist. let's try restart the app.", "Error", "OK");
                return;
            }
            // Checked before scanning, so a user with no enrolled face is never asked for a scan.
            if (employee.FaceEmbedding == null)
            {
                await _deviceService.AlertAsync($"Employee have never register his/her face.", "Error", "OK");
                return;
            }

            var result = await _faceCaptureService.CaptureFaceScanAsync();
            if (result == null)
            {
                await _deviceService.AlertAsync($"Please make sure you're facing straight and the light is in optimal condition.", "Error", "OK");
                return;
            }
            if (result.Embedding == null)
            {
                await _deviceService.AlertAsync($"Please make sure you're facing straight and the light is in optimal condition.", "Error", "OK");
                return;
            }
            // The comparison expects 128-float vectors; any other length is treated as a bad scan.
            if (result.Embedding!.Length != 128)
            {
                await _deviceService.AlertAsync($"Please make sure you're facing straight and the light is in optimal condition.", "Error", "OK");
                return;
            }

            var locations = await _locationService.GetLocationsAsync();
            var currentLocation = await _deviceService.GetCurrentLocationAsync();

            // Either mock flag is enough to reject the fix.
            var isMockLocation = currentLocation.IsMocked || currentLocation.IsFromMockProvider;
            if (isMockLocation)
            {
                await _deviceService.AlertAsync($"Your Location Service is marked as unreliable. Which mean your location is not getting from Satellite. Please make sure you are using your Device original manufactured Operating System and Turn off your GPS Plugins.", t: "Warning", "Ok");
                return;
            }

            // A fix with no accuracy value counts as 0, which passes the 120 limit and gives the
            // range check no slack.
            var currentLocationAccuracy = !currentLocation.Accuracy.HasValue ? 0 : currentLocation.Accuracy.Value;
            // Accuracy is in metres; 120.0 still passes, 120.1 fails.
            if (currentLocationAccuracy > 120)
            {
                await _deviceService.AlertAsync($"Low Accuracy Level! We are getting imprecise GPS signal because you're using low level or broken devices. Act fast to move into open space and keep your device stable on a higher place.", "Obsolete", "Ok");
                return;
            }

            // The accuracy is passed along as a tolerance for the distance to the premises.
            var hasWithinRange = _locationService.LocationIsWithinTargetMeters(currentLocation, locations, currentLocationAccuracy);
            if (!hasWithinRange)
            {
                await _deviceService.AlertAsync($"Sorry, you're not in the premise range. Please moovvee closer to your work area and make sure your GPS strength is precise. error 4", "Warning", "Ok");
                return;
            }

            var stored = employee.FaceEmbedding.DeserializeFloatArray();
            var score = _faceCaptureService.GetCosineSimilarity(result.Embedding, stored);

            // Inclusive threshold: exactly 0.6 counts as verified.
            var verified = score >= 0.6;
            var message = $"Verified: {verified}\nScore: {score:F4}";
            var t = verified ? "Success" : "Error";

            await _deviceService.ToastAsync(message);
            await _deviceService.AlertAsync(message, t, "Ok");
        }

        /// <summary>
        /// Same steps and limits as check in, in the same order; only the mock-location text
        /// differs. Change both together.
        /// </summary>
        private async Task FaceCheckOutAsync()
        {
            await _deviceService.WaitingAsync();

            var user = UserHelper.GetUser(_tokenProvider);
            var employee = await _employeeService.GetAsync(user.Id);

            if (employee == null)
            {
                await _deviceService.AlertAsync($"Something wrong with user snapshot or employee no longer exist. let's try restart the app.", "Error", "OK");
                return;
            }
            if (employee.FaceEmbedding == null)
            {
                await _deviceService.AlertAsync($"Employee have never register his/her face.", "Error", "OK");
                return;
            }

            var result = await _faceCaptureService.CaptureFaceScanAsync();
            if (result == null)
            {
                await _deviceService.AlertAsync($"Please make sure you're facing straight and the light is in optimal condition.", "Error", "OK");
                return;
            }
            if (result.Embedding == null)
            {
                await _deviceService.AlertAsync($"Please make sure you're facing straight and the light is in optimal condition.", "Error", "OK");
                return;
            }
            if (result.Embedding!.Length != 128)
            {
                await _deviceService.AlertAsync($"Please make sure you're facing straight and the light is in optimal condition.", "Error", "OK");
                return;
            }

            var locations = await _locationService.GetLocationsAsync();
            var currentLocation = await _deviceService.GetCurrentLocationAsync();

            var isMockLocation = currentLocation.IsMocked || currentLocation.IsFromMockProvider;
            if (isMockLocation)
            {
                await _deviceService.AlertAsync($"Warning, your Location Service is marked as unreliable. Which mean your location is not getting from Satellite. Please make sure you are using your Device original manufactured Operating System and Turn off your GPS Plugins.", t: "Warning", "Ok");
                return;
            }

            var currentLocationAccuracy = !currentLocation.Accuracy.HasValue ? 0 : currentLocation.Accuracy.Value;
            if (currentLocationAccuracy > 120)
            {
                await _deviceService.AlertAsync($"Low Accuracy Level! We are getting imprecise GPS signal because you're using low level or broken devices. Act fast to move into open space and keep your device stable on a higher place.", "Obsolete", "Ok");
                return;
            }

            var hasWithinRange = _locationService.LocationIsWithinTargetMeters(currentLocation, locations, currentLocationAccuracy);
            if (!hasWithinRange)
            {
                await _deviceService.AlertAsync($"Sorry, you're not in the premise range. Please moovvee closer to your work area and make sure your GPS strength is precise. error 4", "Warning", "Ok");
                return;
            }


            // The stored embedding is only read after every location check has passed.
            var stored = employee.FaceEmbedding.DeserializeFloatArray();
            var score = _faceCaptureService.GetCosineSimilarity(result.Embedding, stored);

            var verified = score >= 0.6;
            var message = $"Verified: {verified}\nScore: {score:F4}";
            var t = verified ? "Success" : "Error";

            await _deviceService.ToastAsync(message);
            await _deviceService.AlertAsync(message, t, "Ok");
        }

        #endregion

        #endregion
    }
}
