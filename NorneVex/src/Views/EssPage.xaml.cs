/*
 * Shows services as tiles; clicking one passes that tile's model to the view model's navigation
 * command.
 */
using NorneVex.Controls;
using NorneVex.ViewModels;
using NorneVex.Wrappers;

namespace NorneVex.Views
{
	public sealed partial class EssPage : BasePage
	{
		public EssViewModel ViewModel { get; }

		public EssPage(EssViewModel viewModel)
		{
			ViewModel = viewModel;
			InitializeComponent();
			ViewModels.Add(ViewModel);
		}

		/// <summary>
		/// A tile opens its service.
		/// </summary>
		private void OnServiceClick(object sender, RoutedEventArgs e)
		{
			// The sender must be a FrameworkElement bound to an EssServiceItemWrapper, otherwise
			// the casts throw.
			ViewModel.GoToServiceCommand.Execute(((EssServiceItemWrapper)((FrameworkElement)sender).DataContext).Model);
		}
	}
}
