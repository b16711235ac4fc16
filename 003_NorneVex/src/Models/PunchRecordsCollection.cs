using Lornetia.MobileApp.Shared.Models;
using NorneVex.Resources;
using NorneVex.Services;
using NorneVex.Wrappers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.UI.Popups;
using WUX = Microsoft.UI.Xaml;

namespace NorneVex.Models;

/// <summary>
/// Clock-in records, also grouped by calendar day for display.
/// </summary>
public class PunchRecordsCollection : BaseCollection<PunchRecordWrapper>
{
    /// <summary>
    /// Group keys are "day-month-year" without padding, for example "5-3-2024".
    /// </summary>
    public ObservableCollection<IGrouping<string, PunchRecordWrapper>> ItemsGroup { get; private set; } = [];    

    public PunchRecordsCollection()
    {
        _ = MicrosoftInfoService.GetEmployeeAttendanceRecords(LoadCount)
           .ContinueWith(async s =>
           {
               var source = await MainThread.InvokeOnMainThreadAsync(s.Result);

               if (source?.Error is not null)
               {
                   Error = source.Error;
                   return;
               }

               if (source!.IsEmpty)
               {
                   IsEmpty = true;
                   return;
               }

               if (source!.Count() < LoadCount)
               {
                   HasMoreItems = false;
               }

               AddItems(source!);

               // Rebuilds the groups from every loaded item, not only the new page.
               SetItemsGroup(Items);
           });
    }

    /// <summary>
    /// Regroups on the main thread because ItemsGroup is bound to the UI.
    /// </summary>
    private void SetItemsGroup(List<PunchRecordWrapper> items)
    {
        _ = MainThread.InvokeOnMainThreadAsync(() =>
        {
            // Clearing first keeps each day from appearing twice after a reload.
            ItemsGroup.Clear();

            foreach (var group in items?.GroupBy(s => $"{s.Properties.Day}-{s.Properties.Month}-{s.Properties.Year}")!)
                ItemsGroup.Add(group);
        });
    }

    /// <summary>
    /// Hides the base AddItems so every page added also refreshes the groups.
    /// </summary>
    private void AddItems(AttendanceRecordModel[] items)
    {
        _ = MainThread.InvokeOnMainThreadAsync(() =>
        {
            base.AddItems(items);

            SetItemsGroup(Items);
        });
    }
}
