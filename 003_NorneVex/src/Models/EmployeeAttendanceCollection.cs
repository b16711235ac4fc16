using Lornetia.MobileApp.Shared.Models;
using NorneVex.Resources;
using NorneVex.Services;
using NorneVex.Wrappers;
using Microsoft.UI;
using SkiaSharp;
using System;
using System.Windows.Input;
using Windows.UI.Popups;

namespace NorneVex.Models;

/// <summary>
/// Loads the first page of attendances and opens the first item's details.
/// </summary>
public class EmployeeAttendanceCollection : BaseCollection<AttendanceWrapper>
{
    public EmployeeAttendanceCollection(ICommand goToDetailsCommand)
    {
        _ = MicrosoftInfoService.GetEmployeeAttendances(LoadCount)
            .ContinueWith(async s =>
            {
                var source = await MainThread.InvokeOnMainThreadAsync(s.Result);

                if(source?.Error is not null)
                {
                    Error = source.Error;
                    return;
                }

                if (source!.IsEmpty)
                {
                    IsEmpty = true;
                    return;
                }

                // A page shorter than LoadCount is the last one; for example, 7 results with
                // LoadCount 10 stops paging.
                if (source!.Count() < LoadCount)
                {
                    HasMoreItems = false;
                }

                AddItems(source!);

                // Runs only when data arrived; Items may still be empty, so the command can
                // receive null.
                goToDetailsCommand.Execute(Items.FirstOrDefault());
            });
    }
}
