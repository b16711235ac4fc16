/*
 * Builds the attendance page by resolving its view model from the app's service container, adding
 * it to the inherited view model collection and making it the page's binding context.
 */
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using NorneVex.Controls;
using NorneVex.Services;
using NorneVex.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Microsoft.UI.Xaml;
using Windows.ApplicationModel.Activation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage.Pickers;
using Windows.Storage;
using System.Collections.Concurrent;
using Microsoft.UI.Xaml.Data;
using Microsoft.Extensions.Hosting;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Navigation;



namespace NorneVex.Views
{
    public sealed partial class AttendancePage : BasePage
    {
        public AttendanceViewModel ViewModel { get; }


        public AttendancePage()
        {
            var host = App.GetService<IServiceProvider>();

            // GetRequiredService throws if no AttendanceViewModel is registered, so the page
            // cannot be built without that registration.
            ViewModel = host.GetRequiredService<AttendanceViewModel>();
            this.InitializeComponent();
            ViewModels.Add(ViewModel);

            // Bindings that use DataContext resolve against the same instance exposed through
            // ViewModel.
            this.DataContext = ViewModel;
        }
    }
}
