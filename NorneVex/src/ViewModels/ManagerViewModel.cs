/*
 * Shows the manager menu. The constructor decides once, from the token, whether the user is a
 * manager and exposes that as IsManager for binding. Three commands each navigate to a manager
 * page inside ProcessAndDoSafeAsync, which handles any failure.
 */
using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using NorneVex.Views;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.ViewModels;

public class ManagerViewModel : BaseViewModel
{
    private readonly ITokenProvider _tokenProvider;

    private bool _isManager;
    private bool _hasError;
    private string _errorMessage;
    private readonly ICommand _goToAttendanceRecordsCommand;
    private readonly ICommand _goToWorkShiftsCommand;
    private readonly ICommand _goToAssignRequestCommand;


    public string ErrorMessage { set => SetProperty(ref _errorMessage, value); }

    public bool HasError { set => SetProperty(ref _hasError, value); }

    public ICommand GoToAttendanceRecordsCommand => _goToAttendanceRecordsCommand;
    public ICommand GoToWorkShiftsCommand => _goToWorkShiftsCommand;
    public ICommand GoToAssignRequestCommand => _goToAssignRequestCommand;
    public bool IsManager { get => _isManager; set => SetProperty(ref _isManager, value); }

    public ManagerViewModel(ITokenProvider tokenProvider)
    {

        this._tokenProvider = tokenProvider;
        // IsManager is read only here, so a later change of token does not update it.
        IsManager = _tokenProvider.IsUserManager();
        // Each async lambda runs as async void, so the command returns as soon as navigation
        // starts.
        this._goToAttendanceRecordsCommand = new RelayCommand(async () => await OnGoToAttendanceRecordsClickAsync());
		this._goToWorkShiftsCommand = new RelayCommand(async () => await OnGoToWorkShiftsClickAsync());
		this._goToAssignRequestCommand = new RelayCommand(async () => await OnGoToAssignRequestClickAsync());

	}

    private async Task OnGoToAttendanceRecordsClickAsync()
    {

		await ProcessAndDoSafeAsync(async ()=> await NavigationService.NavigateTo(PageUrls.MANAGER_ATTENDANCE_RECORDS));
    }

	private async Task OnGoToWorkShiftsClickAsync()
	{

		await ProcessAndDoSafeAsync(async () => await NavigationService.NavigateTo(PageUrls.MANAGER_WORKSHIFTS));
	}
	private async Task OnGoToAssignRequestClickAsync()
	{

		await ProcessAndDoSafeAsync(async () => await NavigationService.NavigateTo(PageUrls.ASSIGN_REQUEST));
	}
}
