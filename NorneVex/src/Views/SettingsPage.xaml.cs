/*
 * Settings page that takes its view model from the constructor, registers it with the base page's
 * view-model list, and forwards theme toggle events to it asynchronously.
 */
using Microsoft.UI.Xaml;
using NorneVex;
using NorneVex.Controls;
using NorneVex.ViewModels;
namespace NorneVex.Views
{
	public sealed partial class SettingsPage : global::NorneVex.Controls.BasePage
	{
		public global::NorneVex.ViewModels.SettingsViewModel ViewModel
		{
			get;
		}
		public SettingsPage(SettingsViewModel viewModel) : base()
		{
			ViewModel = viewModel;
			InitializeComponent();
			ViewModels.Add(ViewModel);
		}
		private async void OnSwitchThemeToggled(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
		{
			await ViewModel.SwitchThemeAsync();
		}
	}
}
