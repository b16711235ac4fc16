using NorneVex.Helpers.Commands;


namespace NorneVex.ViewModels;

/// <summary>
/// Hub page for face-recognition attendance; each command opens one view by its AppViews name and
/// is enabled only while the navigation service allows that target.
/// </summary>
public class FaceRecognitionAttendanceViewModel : BaseViewModel
{
    private readonly IAsyncRelayCommand _addEmpFaceAttendanceCommand;
    private readonly IAsyncRelayCommand _checkOutCommand;
    private readonly IAsyncRelayCommand _goToAttendanceRecordsCommand;
    private readonly IAsyncRelayCommand _goToWorkshiftsCommand;
    private readonly IAsyncRelayCommand _goToPunchRecordsCommand;

    public IAsyncRelayCommand AddEmpFaceAttendanceCommand => _addEmpFaceAttendanceCommand;
    public IAsyncRelayCommand CheckOutCommand => _checkOutCommand;
    public IAsyncRelayCommand GoToAttendanceRecordsCommand => _goToAttendanceRecordsCommand;
    public IAsyncRelayCommand GoToWorkshiftsCommand => _goToWorkshiftsCommand;
    public IAsyncRelayCommand GoToPunchRecordsCommand => _goToPunchRecordsCommand;

    public FaceRecognitionAttendanceViewModel()
    {
        _addEmpFaceAttendanceCommand = new AsyncRelayCommand(() =>
                NavigationService.NavigateAsync(nameof(Models.Enums.AppViews.AddFaceAttendanceView)),
            () => NavigationService.CanNavigateTo(nameof(Models.Enums.AppViews.AddFaceAttendanceView)));
        // Checking out goes to the recognition view itself, not to the view used to add an
        // attendance face.
        _checkOutCommand = new AsyncRelayCommand(() =>
                NavigationService.NavigateAsync(nameof(Models.Enums.AppViews.FaceRecognitionView)),
            () => NavigationService.CanNavigateTo(nameof(Models.Enums.AppViews.FaceRecognitionView)));
        _goToAttendanceRecordsCommand = new AsyncRelayCommand(() =>
                NavigationService.NavigateAsync(nameof(Models.Enums.AppViews.AttendanceRecordsView)),
            () => NavigationService.CanNavigateTo(nameof(Models.Enums.AppViews.AttendanceRecordsView)));
        _goToWorkshiftsCommand = new AsyncRelayCommand(() =>
                NavigationService.NavigateAsync(nameof(Models.Enums.AppViews.EmployeeWorkshiftsView)),
            () => NavigationService.CanNavigateTo(nameof(Models.Enums.AppViews.EmployeeWorkshiftsView)));
        _goToPunchRecordsCommand = new AsyncRelayCommand(() =>
                NavigationService.NavigateAsync(nameof(Models.Enums.AppViews.PunchRecordsView)),
            () => NavigationService.CanNavigateTo(nameof(Models.Enums.AppViews.PunchRecordsView)));
    }
}
