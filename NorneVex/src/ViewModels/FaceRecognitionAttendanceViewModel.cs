using CommunityToolkit.Mvvm.Input;


namespace NorneVex.ViewModels;

/// <summary>
/// Hub page for face-recognition attendance; each command opens one page by its route and is
/// enabled only while that route is registered.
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
                NavigationService.NavigateTo(PageUrls.ADDEMPFACE),
            () => NavigationRoute.GetPageType(PageUrls.ADDEMPFACE) != null);
        // Checking out goes to the attendance page, where face check in and check out are, not to
        // the page used to add an attendance face.
        _checkOutCommand = new AsyncRelayCommand(() =>
                NavigationService.NavigateTo(PageUrls.ATTENDANCE),
            () => NavigationRoute.GetPageType(PageUrls.ATTENDANCE) != null);
        _goToAttendanceRecordsCommand = new AsyncRelayCommand(() =>
                NavigationService.NavigateTo(PageUrls.ATTENDANCE_RECORDS),
            () => NavigationRoute.GetPageType(PageUrls.ATTENDANCE_RECORDS) != null);
        _goToWorkshiftsCommand = new AsyncRelayCommand(() =>
                NavigationService.NavigateTo(PageUrls.ATTENDANCE_WORKSHIFTS),
            () => NavigationRoute.GetPageType(PageUrls.ATTENDANCE_WORKSHIFTS) != null);
        _goToPunchRecordsCommand = new AsyncRelayCommand(() =>
                NavigationService.NavigateTo(PageUrls.ATTENDANCE_PUNCHRECORDS),
            () => NavigationRoute.GetPageType(PageUrls.ATTENDANCE_PUNCHRECORDS) != null);
    }
}
