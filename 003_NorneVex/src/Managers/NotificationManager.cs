using System.Collections.ObjectModel;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers;
using NorneVex.Services;

namespace NorneVex.Managers;

/// <summary>
/// Where the last memo update stands.
/// </summary>
public enum NotificationStatus
{
    Waiting,
    Updated,
    ServerError,
}

/// <summary>
/// The app's one holder of the unread memos, shared by the home page and the shell.
/// </summary>
public class NotificationManager : BindableObjectBase
{
    public static NotificationManager Instance { get; } = new();

    public ObservableCollection<MemoModel> UnreadMemos { get; } = new();

    public NotificationStatus Status { get; private set => SetProperty(ref field, value); }

    public string StatusMessage { get; private set => SetProperty(ref field, value); }

    public void SetNotificationUpdateStatus(NotificationStatus status, string message = null)
    {
        Status = status;
        StatusMessage = message;
    }

    /// <summary>
    /// Replaces the unread memos with the unread ones among those given.
    /// </summary>
    public Task MergeMemos(IEnumerable<MemoModel> memos)
    {
        UnreadMemos.Clear();
        foreach (var memo in memos.Where(m => !m.IsRead))
            UnreadMemos.Add(memo);
        SetNotificationUpdateStatus(NotificationStatus.Updated);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Confirms to the server the memos acknowledged on this device; those it accepts leave the store.
    /// </summary>
    public async Task ConfirmReceiptAsync(IMemoService memoService)
    {
        var confirmed = new List<string>();
        foreach (var id in AcknowledgedMemoStore.Load())
            if (await memoService.MarkAsRead(id))
                confirmed.Add(id);
        AcknowledgedMemoStore.Remove(confirmed);
    }
}
