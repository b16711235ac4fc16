using NorneVex.Controls;
using NorneVex.Converter;
using NorneVex.Converters.DataTemplateSelectors;
using NorneVex.Extensions;
using NorneVex.Helpers.Converter;
using NorneVex.Views.Accounts;

namespace NorneVex;

public partial class App : Application
{
    public static Frame? RootFrame
    {
        // Null whenever the window content is not a Frame.
        get => Window.Current.Content as Frame;
    }

    public static Uri BaseUri
    {
        // The trailing backslash makes relative URIs resolve inside the install folder.
        get => new(Windows.ApplicationModel.Package.Current.InstalledPath + "\\");
    }
}
