namespace NorneVex;

/// <summary>
/// The app's text styles by name, for x:Bind (they are the keyed TextBlock styles of App.xaml).
/// </summary>
public static class Typography
{
    private static Style Get(string key) => (Style)Application.Current.Resources[key];

    public static Style DisplaySmallEmphasized => Get(nameof(DisplaySmallEmphasized));
    public static Style HeadlineSmallEmphasized => Get(nameof(HeadlineSmallEmphasized));
    public static Style HeadlineMediumEmphasized => Get(nameof(HeadlineMediumEmphasized));
    public static Style HeadlineLargeEmphasized => Get(nameof(HeadlineLargeEmphasized));
}
