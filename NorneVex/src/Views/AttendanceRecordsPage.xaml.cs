/*
 * Builds the attendance records page around a view model passed into its constructor, exposes it
 * as a read-only property and adds it to the inherited ViewModels collection.
 */
using NorneVex.ViewModels;
using NorneVex.Controls;


namespace NorneVex.Views
{
    public sealed partial class AttendanceRecordsPage : BasePage
    {
        public global::NorneVex.ViewModels.AttendanceRecordsViewModel ViewModel
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AttendanceRecordsPage(AttendanceRecordsViewModel viewModel)
        {
            // The get-only property can be set only here, and setting it before
            // InitializeComponent means it is already non-null when the page's markup setup runs.
            ViewModel = viewModel;
            this.InitializeComponent();
            ViewModels.Add(ViewModel);
        }
    }
}
