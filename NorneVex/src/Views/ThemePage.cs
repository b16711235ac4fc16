/*
 * Page code-behind whose loading button runs a seven-second delay through the shared loading
 * overlay, passing one message for while it runs and one for when it completes.
 */
namespace NorneVex.Views;

public sealed partial class ThemePage : NorneVex.Controls.BasePage
{
	public ThemePage()
	{
		InitializeComponent();
	}

	private void OnChangeThemeClicked(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
	{
	}

	private async void OnButtonLoadingClick(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
	{
		// Clicks from any sender that is not a LoadingButton are ignored, so no overlay appears.
		if (sender is NorneVex.Controls.LoadingButton button)
		{
			await global::NorneVex.Controls.LoadingOverlay.RunWithLoadingAsync(
				async () =>
				{
					await System.Threading.Tasks.Task.Delay(7000);
				},
				message: "\u041F\u0440\u043E\u0446\u0435\u0441\u0441 \u0437\u0430\u043F\u0443\u0449\u0435\u043D...",
				completeMessage: "\u0412\u044B\u043F\u043E\u043B\u043D\u0435\u043D\u043E!"
			);
		}
	}
}
