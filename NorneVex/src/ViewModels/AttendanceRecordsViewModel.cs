using System;
using System.Threading.Tasks;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using NorneVex.Services;

namespace NorneVex.ViewModels;

public class AttendanceRecordsViewModel:ListBaseViewModel
{

    public EmployeeAttendanceCollection Items { get; private set; }

    public AttendanceRecordsViewModel(IAttendanceService service)
    {
        // An item opens its day's details.
        Items = new EmployeeAttendanceCollection(service, new RelayCommand<AttendanceWrapper>(item => NavService.NavigateTo(PageUrls.ATTENDANCE_DETAILS, item.Model)));
        // The load starts once the page showing the list has loaded.
        OnLoadedCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(LoadDataAsync);
    }


    /// <summary>
    /// Holds IsLoading true while the first page of the month's attendance is fetched.
    /// </summary>
    public async Task LoadDataAsync()
    {
        IsLoading = true;

        await Items.RefreshCommand.ExecuteAsync(null);

        IsLoading = false;
    }

    public async Task LoadMoreDataAsync()
    {
        IsLoading = true;

        await Items.LoadMoreItemsCommand.ExecuteAsync(null);

        IsLoading = false;
    }


    public Task ReloadDataAsync() => LoadDataAsync();

    protected override Task LoadItems() => Items.RefreshCommand.ExecuteAsync(null);
}
