/*
 * Backs the home screen: it reloads the signed-in user, then today's attendance, leave balances
 * and unread memos, and offers commands for check-in, tracking and navigation. The CheckIn command
 * is a toggle: it reads the loaded TodayAttendance to decide whether to punch in or out, then
 * reloads that record so the next tap picks the opposite event. Tracking state belongs to the
 * tracking service; this class mirrors it in IsTrackingActive through the TrackingStateChanged
 * event and derives the button text, status text and brush from that one flag. The attendance-card
 * flags (IsLoadingAttendance, ShowAttendanceCard, IsLoadAttendanceError) are reset at the start of
 * each check-in or check-out attempt.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using Microsoft.UI;
using Microsoft.UI.Xaml.Media;
using Windows.UI;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Managers;
using NorneVex.Controls;

using Microsoft.Extensions.Logging;
using NorneVex.Interfaces;
using NorneVex.Helpers;

namespace NorneVex.ViewModels;

public class HomeViewModel : BaseViewModel
{
    /// <summary>
    /// Active tracking is shown in red and inactive tracking in green; the brushes are static, so
    /// every instance shares the same two brush objects.
    /// </summary>
    private static readonly Color TrackingActiveColor = Color.FromArgb(255, 198, 40, 40);   // red 800
    private static readonly Color TrackingInactiveColor = Color.FromArgb(255, 46, 125, 50); // green 800
    private static readonly SolidColorBrush TrackingActiveBrush = new(TrackingActiveColor);
    private static readonly SolidColorBrush TrackingInactiveBrush = new(TrackingInactiveColor);
    /// <summary>
    /// GetUnreadMemos requests memos in pages of this size until the server's page count is
    /// reached.
    /// </summary>
    private const int FORCED_MEMO_PAGE_SIZE = 100;

    private readonly IAttendanceService _attendanceService;
    private readonly ILocationService _deviceService;
    private readonly ILogger _logger;
    private readonly ILeaveService _leaveService;
    private readonly IEmployeeService _employeeService;
    private readonly IMemoService _memoService;
    private readonly ITrackingService _trackingService;
    /// <summary>
    /// These flags and the error message describe the attendance card; OnCheckIn and OnCheckOut set
    /// and clear them around each attempt.
    /// </summary>
    private bool _isLoadingAttendance, _showAttendanceCard, _isLoadAttendanceError;
    private string _loadAttendanceErrorMessage;
    private string _firstName;
    private bool _isTrackingActive;
    public string FirstName { get => _firstName; set => SetProperty(ref _firstName, value); }
    public NotificationManager NotificationManager { get; }

    public string LoadAttendanceErrorMessage
    {
        get => _loadAttendanceErrorMessage;
        set => SetProperty(ref _loadAttendanceErrorMessage, value);
    }

    public bool IsLoadAttendanceError
    {
        get => _isLoadAttendanceError;
        set => SetProperty(ref _isLoadAttendanceError, value);
    }
    public bool ShowAttendanceCard { get => _showAttendanceCard; set => SetProperty(ref _showAttendanceCard, value); }
    public bool IsLoadingAttendance { get => _isLoadingAttendance; set => SetProperty(ref _isLoadingAttendance, value); }
    public IAsyncRelayCommand CheckInCommand { get; }
    public IAsyncRelayCommand CheckOutCommand { get; }
    public IAsyncRelayCommand GoToEssCommand{ get; }
    public IAsyncRelayCommand ShowLogCommand{ get; }
    public IAsyncRelayCommand GoToPendingOperationsCommand { get; }
    public ICommand LoadAttendanceCommand { get; }
    public ICommand LoadLeaveBalanceCommand { get; }
    public ICommand GoToAttendanceDetailsCommand{ get; }
    public ICommand GoToEmployeeCommand { get; }
    public ICommand GoToManagerCommand { get; }
    public ICommand GoToAttendanceCommand { get; }
    public AttendanceWrapper TodayAttendance { set=>SetProperty(ref field, value); get; }
    public LeaveBalanceCollection LeaveBalances { get; private set => SetProperty(ref field, value); }

    public IAsyncRelayCommand ToggleTrackingCommand { get; }

    public bool IsTrackingActive
    {
        get => _isTrackingActive;
        set
        {
            // The three derived properties have no backing fields, so they are notified here only
            // when SetProperty reports a change; without this the bound text and brush would keep
            // showing the old state.
            if (SetProperty(ref _isTrackingActive, value))
            {
                OnPropertyChanged(nameof(TrackingButtonText));
                OnPropertyChanged(nameof(TrackingStatusText));
                OnPropertyChanged(nameof(TrackingStatusBrush));
            }
        }
    }

    public string TrackingButtonText => IsTrackingActive
        ? AppResources.StopTracking
        : AppResources.StartTracking;

    public string TrackingStatusText => IsTrackingActive
        ? AppResources.TrackingActive
        : AppResources.TrackingStopped;

    public Brush TrackingStatusBrush => IsTrackingActive
            ? TrackingActiveBrush
            : TrackingInactiveBrush;

    public HomeViewModel(
        IAttendanceService attendanceService,
        ILocationService deviceService,
        ILogger<HomeViewModel> logger,
        ILeaveService leaveService,
        IEmployeeService employeeService,
        IMemoService memoService,
        ITrackingService trackingService,
        UserManager user)
    {
        User = user;
        _attendanceService = attendanceService;
        _deviceService = deviceService;
        _logger = logger;
        _leaveService = leaveService;
        _employeeService = employeeService;
        _memoService = memoService;
        _trackingService = trackingService;
        // The field is seeded from the service before subscribing, so the view starts in the right
        // state, and later changes arrive through the event.
        _isTrackingActive = _trackingService.IsTracking;
        _trackingService.TrackingStateChanged += OnTrackingStateChanged;
        NotificationManager = NotificationManager.Instance;
        ShowLogCommand = new AsyncRelayCommand(ShowLog);
        CheckInCommand = new AsyncRelayCommand(OnCheckIn);
        CheckOutCommand = new AsyncRelayCommand(OnCheckOut);
        GoToEssCommand = new AsyncRelayCommand(OnGoToEss);
        GoToPendingOperationsCommand = new AsyncRelayCommand(OnGoToPendingOperations);
        LoadAttendanceCommand = new AsyncRelayCommand(LoadCurrentAttendance);
        LoadLeaveBalanceCommand = new AsyncRelayCommand(LoadLeaveBalance);
        // Today's model is passed as navigation data; it is null when no attendance record is
        // loaded.
        GoToAttendanceDetailsCommand = new RelayCommand(() => NavService.NavigateTo(PageUrls.ATTENDANCE_DETAILS, TodayAttendance?.Model));
        // The employee, manager and attendance hubs (PageUrls.EMPLOYEE, MANAGER, ATTENDANCE) are opened from here.
        GoToEmployeeCommand = new RelayCommand(() => NavService.NavigateTo(PageUrls.EMPLOYEE));
        GoToManagerCommand = new RelayCommand(() => NavService.NavigateTo(PageUrls.MANAGER));
        GoToAttendanceCommand = new RelayCommand(() => NavService.NavigateTo(PageUrls.ATTENDANCE));
        ToggleTrackingCommand = new AsyncRelayCommand(OnToggleTracking);
    }

    /// <summary>
    /// Reloads the signed-in employee, then today's attendance, the leave balances and the unread
    /// memos, one after the other.
    /// </summary>
    public override async Task OnLoadedAsync()
    {
        // The user is reloaded first because each later load reads User.CurrentUser.Id; if the
        // reload fails, nothing else is loaded.
        await ProcessAndDoSafeAsync(User.ReloadAsync);
        if (!IsSuccess) return;
        // The null-conditional access leaves FirstName null when the user has no first name.
        FirstName = User.CurrentUser.FirstName?.English;
        await LoadCurrentAttendance();
        await LoadLeaveBalance();
        await GetUnreadMemos();
    }

    private void OnTrackingStateChanged(object? sender, bool isTracking)
    {
        // The new state goes through Dispatch rather than being set directly in the handler, since
        // the event is raised by the tracking service.
        Dispatch(() => IsTrackingActive = isTracking);
    }

    private Task ShowLog() => NavService.NavigateTo(PageUrls.LOG);

    private async Task GetUnreadMemos()
    {
        List<MemoModel> memos = [];

        // The status stays Waiting until paging ends; any failure switches it to ServerError with
        // the exception message.
        NotificationManager.SetNotificationUpdateStatus(NotificationStatus.Waiting);

        int currentPage = 1;
        int wantedPages = 1;
        try
        {
            // The loop always runs once; PageCount from each response replaces the target, so a
            // total of 0 or 1 stops after page 1. Example: PageCount 3 means pages 1, 2 and 3, up
            // to 300 memos.
            do
            {
                var itemModel = await _memoService.Search(new()
                {
                    PageSize = FORCED_MEMO_PAGE_SIZE,
                    PageNumber = currentPage,
                });
                memos.AddRange(itemModel.Results);
                wantedPages = itemModel.PageCount;
                currentPage++;
            } while (currentPage <= wantedPages);
        }
        catch (Exception ex)
        {
            NotificationManager.SetNotificationUpdateStatus(NotificationStatus.ServerError, ex.Message);
            // Returning here discards memos already collected from earlier pages, so nothing is
            // merged or confirmed after a failed page.
            return;
        }

        // Memos are merged before receipt is confirmed through the memo service.
        await NotificationManager.MergeMemos(memos);
        await NotificationManager.ConfirmReceiptAsync(_memoService);
    }

    private async Task OnToggleTracking()
    {
        // Stopping does not set IsTrackingActive; the flag changes only when the service raises
        // TrackingStateChanged.
        if (IsTrackingActive)
        {
            await _trackingService.StopTracking();
            return;
        }

        var result = await _trackingService.StartTracking();
        // Results not listed here show no alert, since the switch has no default case.
        switch (result)
        {
            case TrackingStartResult.PermissionDenied:
                await NavService.ShowAlert(AppResources.TrackingPermissionDenied, AlertType.Warning);
                break;
            case TrackingStartResult.DisabledByServer:
                await NavService.ShowAlert(AppResources.TrackingDisabledBySystem, AlertType.Danger);
                break;
            case TrackingStartResult.LocationServicesDisabled:
                await NavService.ShowAlert(AppResources.TrackingLocationServicesDisabled, AlertType.Danger);
                break;
        }
    }

    private Task OnGoToEss() => NavService.NavigateTo(PageUrls.ESS);

    private Task OnGoToPendingOperations() => NavService.NavigateTo(PageUrls.PENDING_OPERATIONS);

    private Task LoadLeaveBalance()
    {
        return ProcessAndDoSafeAsync(async () =>
        {
            var leaves = await _leaveService.GetBalances(User.CurrentUser.Id);
            // The whole collection is replaced, so the view gets a single LeaveBalances change.
            LeaveBalances = new(leaves);
        });
    }

    private async Task LoadCurrentAttendance()
    {
        await ProcessAndDoSafeAsync(async () =>
        {
            var d = await _attendanceService.GetById(User.CurrentUser.Id, DateTime.Today);
            // A missing record leaves TodayAttendance null, which makes the next check-in tap send
            // a CheckIn punch.
            TodayAttendance = d is null ? null : new AttendanceWrapper(d);
        });
    }

    private async Task OnCheckIn()
    {
        // The card is hidden and any earlier error cleared before the punch; the finally block
        // always clears the loading flag, even on failure.
        IsLoadingAttendance = true;
        ShowAttendanceCard = IsLoadAttendanceError = false;
        // Example: a record with FirstCheckIn set and LastCheckOut null sends CheckOut; once the
        // reload shows LastCheckOut set, the next tap sends CheckIn.
        try
        {
            // Today's record is open when it has a check-in and no check-out yet.
            if (TodayAttendance?.Model is { FirstCheckIn: not null, LastCheckOut: null })
                await DoCheckOut();
            else
                await DoCheckIn();
        }
        catch (Exception ex)
        {
            // A failed location read or punch is logged and its message is shown on the card
            // instead of being rethrown.
            _logger.LogError(ex, ex.Message);
            IsLoadAttendanceError = true;
            LoadAttendanceErrorMessage = ex.Message;
        }
        finally
        {
            IsLoadingAttendance = false;
        }

    }

    /// <summary>
    /// No punch is sent here; the command only reloads today's attendance with the same flag
    /// handling as OnCheckIn.
    /// </summary>
    private async Task OnCheckOut()
    {
        IsLoadingAttendance = true;
        ShowAttendanceCard = IsLoadAttendanceError = false;
        try
        {
            await LoadCurrentAttendance();
        }
        catch(Exception ex)
        {
            _logger.LogError(ex, ex.Message);
            IsLoadAttendanceError = true;
            LoadAttendanceErrorMessage = ex.Message;
        }
        finally
        {
            IsLoadingAttendance = false;
        }
    }

    /// <summary>
    /// The location is read before the punch, so a failed location read leaves TodayAttendance
    /// untouched.
    /// </summary>
    private async Task DoCheckOut()
    {
        // GetLocation returns four values; only the first two are used, as latitude and longitude.
        var (lat, lng, _, _) = await _deviceService.GetLocation();
        await _attendanceService.Punch(new() { Event = PunchEvent.CheckOut, Longitude = lng, Latitude = lat });
        // Reloading shows the check-out; the next tap checks in.
        await LoadCurrentAttendance();
    }
    /// <summary>
    /// Today's attendance is reloaded after check-in, so the next tap checks out.
    /// </summary>
    private async ValueTask DoCheckIn()
    {
        // The location is read before the punch, so a failed read sends no CheckIn and leaves
        // TodayAttendance as it was.
        var (lat, lng, _, _) = await _deviceService.GetLocation();

        await _attendanceService.Punch(new() { Event = PunchEvent.CheckIn, Longitude = lng, Latitude = lat });
        await LoadCurrentAttendance();
    }
}
