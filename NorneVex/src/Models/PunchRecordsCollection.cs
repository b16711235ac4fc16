/*
 * Pages the user's punch records from the fingerprint search and keeps a day-by-day grouping
 * beside the flat list. Each page request sends only its page number.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Wrappers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NorneVex.Services;
using Windows.UI.Popups;

namespace NorneVex.Models;

public class PunchRecordsCollection : BaseCollection<PunchRecordWrapper, AttendanceRecordModel>
{
    public ObservableCollection<IGrouping<string, PunchRecordWrapper>> ItemsGroup { get; private set; } = [];    

    public PunchRecordsCollection(IAttendanceService service)
    {
        PageFrom(page => service.SearchFingerprints(new() { PageNumber = page }), model => new PunchRecordWrapper(model));
        // Any change to the items rebuilds ItemsGroup from scratch; the event arguments are
        // ignored.
        CollectionChanged += (_, _) => SetItemsGroup(Items);
    }

    /// <summary>
    /// Regroups whenever the items change; ItemsGroup is bound to the UI.
    /// </summary>
    private void SetItemsGroup(IList<PunchRecordWrapper> items)
    {
        ItemsGroup.Clear();

        // Keys are day-month-year without padding, so day 7 of month 4 keys as 7-4-year; a record
        // with no date keys as --.
        foreach (var group in items?.GroupBy(s => $"{s.Model.Date?.Day}-{s.Model.Date?.Month}-{s.Model.Date?.Year}")!)
            ItemsGroup.Add(group);
    }
}
