using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Shared.ApiResources.Notifications.Queries.Grid;
using NorneVex.Controls;
using Microsoft.UI.Xaml.Controls;
using UIKit;
using NorneVex.ViewModels;


namespace NorneVex.Views;

public sealed partial class NotificationPage: BasePage {
    readonly ListView _listView;
    readonly ItemsStackPanel _itemsPanel;

    #region View
    [UnconditionalSuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
    [UnconditionalSuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "<Pending>")]
    public new NotificationViewModel ViewModel => (NotificationViewModel)base.ViewModel;

    public NotificationPage() {
        InitializeComponent();
    }

    #endregion

    [UnconditionalSuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
    [UnconditionalSuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "<Pending>")]
    void OnViewChanged(object sender, Microsoft.UI.Xaml.Controls.ScrollViewerViewChangedEventArgs e) {
        // Acts only once scrolling has settled, so a fling does not trigger a page load on every
        // intermediate frame.
        if (sender is ScrollViewer sv && e.IsIntermediate == false) {  // 滚动结束

            var count = this.ViewModel.NotificationList.Count;
            // Distance left to the bottom; e.g. ScrollableHeight 1200 and VerticalOffset 1199.8
            // give 0.2, which counts as reached.
            var endOffset = sv.ScrollableHeight - sv.VerticalOffset;
            // A list shorter than one full page means no further page exists, so no load is
            // requested; 0.5 allows for fractional offsets.
            if (endOffset < 0.5 && count >= ViewModel.Criteria.MaxResultCount) {
                ViewModel.OnPullingRefresh();
            }
        }
    }

    [DynamicDependency(nameof(ViewModel))]
    public NotificationPage(nint handle): base(handle) {
        InitializeComponent();
    }
}
