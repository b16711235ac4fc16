using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Extensions;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using Microsoft.UI;
using Microsoft.UI.Xaml.Media;
using Windows.UI;
using NorneVex.Wrappers;
using NorneVex.Resx;

using Microsoft.Extensions.Logging;
using NorneVex.Interfaces;

namespace NorneVex.ViewModels;

/// <summary>
/// Home screen state: today's attendance, leave balances, unread memos and the background tracking
/// toggle, kept in step with the tracking service.
/// </summary>
public class HomeViewModel : BaseViewModel
{
    private static readonly Color TrackingActiveColor = Color.FromArgb(255, 198, 40, 40);   // red 800
    private static readonly Color TrackingInactiveColor = Color.FromArgb(255, 46, 125, 50); // green 800
    private static readonly SolidColorBrush TrackingActiveBrush = new(TrackingActiveColor);
    private static readonly SolidColorBrush TrackingInactiveBrush = new(TrackingInactiveColor);
    /// <summary>
    /// Memos are fetched 100 per page until the server's reported page count is reached.
    /// </summary>
    private const int FORCED_MEMO_PAGE_SIZE = 100;

    private readonly IAttendanceService _attendanceService;
    private readonly IDeviceService _deviceService;
    private readonly ILogger _logger;
    private readonly ILeaveService _leaveService;
    private readonly IEmployeeService _employeeService;
    private readonly IMemoService _memoService;
    private readonly ITrackingService _trackingService;
    private bool _isLoadingAttendance, _showAttendanceCard, _isLoadAttendanceError;
    private string _loadAttendanceErrorMessage;
    private string _firstName;
    private bool _isTrackingActive;
    public string FirstName { set => SetProperty(ref _firstName, value); }
    public NotificationManager NotificationManager { get; }

    public string LoadAttendanceErrorMessage
    {
        set => SetProperty(ref _loadAttendanceErrorMessage, value);
    }

    public bool IsLoadAttendanceError
    {
        set => SetProperty(ref _isLoadAttendanceError, value);
    }
    public bool ShowAttendanceCard { set => SetProperty(ref _showAttendanceCard, value); }
    public bool IsLoadingAttendance { set => SetProperty(ref _isLoadingAttendance, value); }
    public IAsyncRelayCommand CheckInCommand { get; }
    public IAsyncRelayCommand CheckOutCommand { get; }
    public IAsyncRelayCommand GoToEssCommand{ get; }
    public IAsyncRelayCommand ShowLogCommand{ get; }
    public IAsyncRelayCommand GoToPendingOperationsCommand { get; }
    public ICommand LoadAttendanceCommand { get; }
    public ICommand LoadLeaveBalanceCommand { get; }
    public ICommand GoToAttendanceDetailsCommand{ get; }
    public AttendanceWrapper TodayAttendance { set=>SetProperty(ref field, value); get; }
    public LeaveBalanceCollection LeaveBalances { get; private set; }

    public IAsyncRelayCommand ToggleTrackingCommand { get; }

    public bool IsTrackingActive
    {
        get => _isTrackingActive;
        set
        {
            if (SetProperty(ref _isTrackingActive, value))
            {
                OnPropertyChanged(nameof(TrackingButtonText));
                OnPropertyChanged(nameof(TrackingStatusText));
                OnPropertyChanged(nameof(TrackingStatusBrush));
            }
        }
    }

    public string TrackingButtonText => IsTrackingActive
        ? Strings.Location_Tracking_Stop
        : Strings.Location_Tracking_Start;

    public string TrackingStatusText => IsTrackingActive
        ? Strings.Location_Tracking_Active
        : Strings.Location_Tracking_Inactive;

    public Brush TrackingStatusBrush => IsTrackingActive
            ? TrackingActiveBrush
            : TrackingInactiveBrush;

    public HomeViewModel(
        IAttendanceService attendanceService,
        IDeviceService deviceService,
        ILogger<HomeViewModel> logger,
        ILeaveService leaveService,
        IEmployeeService employeeService,
        IMemoService memoService,
        ITrackingService trackingService)
    {
        _attendanceService = attendanceService;
        _deviceService = deviceService;
        _logger = logger;
        _leaveService = leaveService;
        _employeeService = employeeService;
        _memoService = memoService;
        _trackingService = trackingService;
        // Seeded from the service so the button text and brush are right before any state change
        // is raised.
        _isTrackingActive = _trackingService.IsTracking;
        // The handler is never detached, so the tracking service keeps this instance alive for as
        // long as it lives.
        _trackingService.TrackingStateChanged += OnTrackingStateChanged;
        NotificationManager = new(_trackingService);
        ShowLogCommand = new AsyncRelayCommand(ShowLog);
        CheckInCommand = new AsyncRelayCommand(OnCheckIn);
        CheckOutCommand = new AsyncRelayCommand(OnCheckOut);
        GoToEssCommand = new AsyncRelayCommand(OnGoToEss);
        GoToPendingOperationsCommand = new AsyncRelayCommand(OnGoToPendingOperations);
        LoadAttendanceCommand = new AsyncRelayCommand(LoadCurrentAttendance);
        LoadLeaveBalanceCommand = new AsyncRelayCommand(LoadLeaveBalance);
        GoToAttendanceDetailsCommand = new RelayCommand(() => NavigationHelper.Navigate(NavigationPages.AttendanceDetailsPage));
        ToggleTrackingCommand = new AsyncRelayCommand(OnToggleTracking);
    }

    /// <summary>
    /// The service may raise this off the UI thread; posting keeps the property change and the
    /// three dependent notifications on the main thread.
    /// </summary>
    private void OnTrackingStateChanged(object? sender, bool isTracking)
    {
        MainThreadHelper.Post(() => IsTrackingActive = isTracking);
    }

    private async Task ShowLog() => await NotificationManager.ShowLog();

    private async Task GetUnreadMemos()
    {
        List<MemoModel> memos = [];

        // Waiting is set before the first request so the UI shows progress even if the first page
        // fails.
        NotificationManager.SetNotificationUpdateStatus(NotificationStatus.Waiting);

        int currentPage = 1;
        int wantedPages = 1;
        try
        {
            // The loop always runs once; TotalPage from each response replaces the target, so a
            // total of 0 or 1 stops after page 1. Example: TotalPage 3 means pages 1, 2 and 3, up
            // to 300 memos.
            do
            {
                var itemModel = await _memoService.Search(new()
                {
                    PageSize = FORCED_MEMO_PAGE_SIZE,
                    Page = currentPage,
                });
                memos.AddRange(itemModel.Data);
                wantedPages = itemModel.TotalPage;
                currentPage++;
            } while (currentPage <= wantedPages);
        }
        catch (Exception ex)
        {
            NotificationManager.SetNotificationUpdateStatus(NotificationStatus.ServerError, ex.Message);
            return;
        }

        // Receipt is confirmed only after the merge, and only when every page loaded.
        await NotificationManager.MergeMemos(memos);
        await NotificationManager.ConfirmReceiptAsync(_memoService);
    }

    private async Task OnToggleTracking()
    {
        // Stopping reports no result; IsTrackingActive changes only when the service raises
        // TrackingStateChanged.
        if (IsTrackingActive)
        {
            await _trackingService.StopAsync();
            return;
        }

        var result = await _trackingService.StartAsync();
        // Results not listed here, such as success, show nothing; the state change arrives through
        // the event.
        switch (result)
        {
            case TrackingStartResult.PermissionDenied:
                App.MainWindow.ShowWarning(Strings.Location_Tracking_Permission_Denied);
                break;
            case TrackingStartResult.Unavailable:
                App.MainWindow.ShowError(Strings.Location_Tracking_Unavailable);
                break;
            case TrackingStartResult.Error:
                App.MainWindow.ShowError(Strings.Location_Tracking_Start_Error);
                break;
        }
    }

    private static async Task OnGoToEss()
    {
        // The shared list page is set before the form opens so it lands on the request log when
        // that is allowed.
        if(LoggedInUser.EssUserSummaryModel.ShowRequestLog)
        {
            NotificationHelper.GeneralNotification.SharedListPage = NavigationPages.ShowEssRequestLogPage;
            NotificationHelper.GeneralNotification.ListPages.Add(NavigationPages.EssRequestLogPage);
        }

        await BaseMainWindow.GetLornetiaSharedForm(LornetiaAction.ShowRegisteredRequests, new());
            
    }

    private static async Task OnGoToPendingOperations()
    {
        NotificationHelper.GeneralNotification.SharedListPage = NavigationPages.PendingRequestsPage;
        // Each call appends to ListPages, so repeated taps add duplicate entries.
        NotificationHelper.GeneralNotification.ListPages.Add(NavigationPages.PendingRequestsPage);
        await BaseMainWindow.GetLornetiaSharedForm(LornetiaAction.ShowPendingApplications,new());
    }

    private Task LoadLeaveBalance()
    {
        return DoThingsAsync(async () =>
        {
            var leaves = await _leaveService.GetLeaves(LoggedInUser.Employee.Id);
            // LeaveBalances has no change notification; a bound view sees the new collection only
            // if it reads the property again.
            LeaveBalances = new(leaves);
        });
    }

    private async Task LoadCurrentAttendance()
    {
        await DoThingsAsync(async () =>
        {
            var d = await _attendanceService.GetTodayInfo(LoggedInUser.Employee.Id, LoggedInUser.Language);
            // A null reply clears TodayAttendance, which OnCheckIn reads as not checked in.
            TodayAttendance = d is null ? null : new AttendanceWrapper(d);
        });
    }

    /// <summary>
    /// One button toggles: an open attendance record for today is checked out, otherwise a new
    /// check-in is sent.
    /// </summary>
    private async Task OnCheckIn()
    {
        IsLoadingAttendance = true;
        // The card and any old error are hidden while the request runs; the card is not shown
        // again here.
        ShowAttendanceCard = IsLoadAttendanceError = false;
        try
        {
            if (TodayAttendance is not null)
                await DoCheckOut();
            else
                await DoCheckIn();
        }
        catch (Exception ex)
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
    /// This only reloads today's attendance and sends no check-out.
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
    /// The location is read before the record is changed, so a failed location read leaves
    /// TodayAttendance untouched.
    /// </summary>
    private async Task DoCheckOut()
    {
        var (lng, alt, date, lat) = await _deviceService.GetLocation();
        var attendance = TodayAttendance.Model;
        attendance.CheckOut = date;
        attendance.LongitudeCheckOut = lng;
        attendance.LatitudeCheckOut = lat;
        attendance.AltitudeCheckOut = alt;
        await _attendanceService.CheckOut(attendance);
        // Clearing it makes the next tap a check-in.
        TodayAttendance = null;
    }
    /// <summary>
    /// TodayAttendance is not set after check-in; it stays null until attendance is reloaded, so a
    /// second tap before that checks in again.
    /// </summary>
    private async ValueTask DoCheckIn()
    {
        var (lng, alt, date, lat) = await _deviceService.GetLocation();

        await _attendanceService.CheckIn(new()
        {
            EmployeeId = LoggedInUser.Employee.Id,
            AltitudeCheckIn = alt,
            LongitudeCheckIn = lng,
            CheckIn = date,
            LatitudeCheckIn = lat,
        });
    }
}
