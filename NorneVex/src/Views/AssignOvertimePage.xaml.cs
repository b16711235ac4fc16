/*
 * Page whose constructor sets the given view model as DataContext and adds it to the inherited
 * ViewModels collection; the submit handler passes that model's SubmitCommand to the inherited
 * SubmitIfAllowedAsync.
 */
using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views
{
	public sealed partial class AssignOvertimePage : global::NorneVex.Controls.BasePage
	{
		/// <summary>
		/// The cast runs on each access and throws if DataContext holds another type.
		/// </summary>
		public global::NorneVex.ViewModels.AssignOverTimeViewModel ViewModel => (global::NorneVex.ViewModels.AssignOverTimeViewModel)this.DataContext;

		/// <summary>
		/// The page shows the view model the app creates for it.
		/// </summary>
		public AssignOvertimePage(global::NorneVex.ViewModels.AssignOverTimeViewModel viewModel) : this()
		{
			// The chained this() call has already run InitializeComponent, so DataContext is set
			// after the XAML loads.
			DataContext = viewModel;
			ViewModels.Add(viewModel);
		}

		public AssignOvertimePage()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The handler is async void, so exceptions from the awaited call are not returned to the
		/// event's sender.
		/// </summary>
		private async void OnSubmit(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e) => await SubmitIfAllowedAsync(ViewModel.SubmitCommand);
	}
}
