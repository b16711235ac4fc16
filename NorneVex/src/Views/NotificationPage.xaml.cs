/*
 * Lists notifications from the injected view model and marks them read by index range. Mark-all
 * passes the whole range, while a click marks one item at its list position, then navigates to the
 * details page carrying that item.
 */
using NorneVex.Controls;
using Microsoft.UI.Xaml.Controls;
using NorneVex.ViewModels;
using NorneVex.Wrappers;
using System.Diagnostics.CodeAnalysis;


namespace NorneVex.Views;

public sealed partial class NotificationPage: BasePage {

    #region View
    public NotificationViewModel ViewModel { get; }

    public NotificationPage(NotificationViewModel viewModel) {
        ViewModel = viewModel;
        InitializeComponent();
    }

    #endregion

    /// <summary>
    /// Marks every listed notification read.
    /// </summary>
    void OnMarkAllRead(object sender, RoutedEventArgs e) {
        // Arguments are start index and count, so five items give MarkAsRead(0, 5).
        ViewModel.MarkAsRead(0, ViewModel.Items.Count);
    }

    /// <summary>
    /// Marks the clicked notification read and opens its details.
    /// </summary>
    void OnNotificationClick(object sender, ItemClickEventArgs e) {
        var notification = (NotificationWrapper)e.ClickedItem;
        // The item's position in Items becomes the start index, with a count of one.
        ViewModel.MarkAsRead(ViewModel.Items.IndexOf(notification), 1);
        _ = ViewModel.NavigationService.NavigateTo(PageUrls.NOTIFICATIONS_DETAILS, notification);
    }
}
