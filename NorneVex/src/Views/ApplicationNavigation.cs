namespace NorneVex.Views;

/// <summary>
/// The demo pages' navigation called on the Application type (SecondPage's button).
/// </summary>
public static class ApplicationNavigation
{
    extension(Application)
    {
        /// <summary>
        /// Opens the tab bar demo page.
        /// </summary>
        public static void NavigateToTabs() => App.GetService<INavigationService>().NavigateTo(nameof(TabPage));
    }
}
