using System;
using System.Threading.Tasks;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Services;
using Lornetia.MobileApp.Core.Interrfaces;

namespace NorneVex.ViewModels;

public class AttendanceRecordsViewModel:ListBaseViewModel
{

    public EmployeeAttendanceCollection Items { get; private set; }

    public AttendanceRecordsViewModel()
    {
        // Set before the load starts so the view shows its loading state from construction onward.
        IsLoading = true;
        _=LoadDataAsync();
    }


    /// <summary>
    /// Holds IsLoading true for about one second, then clears it. No items are fetched here.
    /// </summary>
    public override async Task LoadDataAsync()
    {
        IsLoading = true;

        await Task.Delay(1000);

        IsLoading = false;
    }

    public async Task LoadMoreDataAsync()
    {
        IsLoading = true;

        await Task.Delay(1000);

        IsLoading = false;
    }


    public async Task ReloadDataAsync()
    {
        IsLoading = true;

        await Task.Delay(1000);

        IsLoading = false;
    }
}
