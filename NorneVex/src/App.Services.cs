using NorneVex.Controls;

namespace NorneVex;

public partial class App : Application
{
    public static Frame? RootFrame
    {
        // Null whenever the window content is not a Frame.
        get => Window.Current.Content as Frame;
    }

    public static IServiceProvider IocHost => ((App)Current).Host!.Services;

    /// <summary>
    /// Resolves a service registered in OnLaunched.
    /// </summary>
    public static T GetService<T>() where T : notnull => ((App)Current).Host!.Services.GetRequiredService<T>();

    /// <summary>
    /// The shared resources' text for key, or the key itself when they hold none.
    /// </summary>
    public static string Localize(string key) => Lornetia.MobileApp.Shared.Resx.AppResources.ResourceManager.GetString(key) ?? key;

    /// <summary>
    /// The employees a manager picks from, shared by the forms that file a request for an employee.
    /// </summary>
    public static NorneVex.ViewModels.EmployeesViewModel EmployeesVM
    {
        get => field ??= GetService<NorneVex.ViewModels.EmployeesViewModel>();
        set => field = value;
    }

    public static Uri BaseUri
    {
        // The trailing backslash makes relative URIs resolve inside the install folder.
        get => new(Windows.ApplicationModel.Package.Current.InstalledPath + "\\");
    }
}
