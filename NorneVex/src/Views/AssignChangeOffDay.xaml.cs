/*
 * Builds the page from its markup and, given an AssignChangeOffDayViewModel, makes that view model
 * the binding source and adds it to the base page's view model list.
 */
using NorneVex.Controls;
using NorneVex.Services;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System.Text.Json;
using Microsoft.UI.Xaml.Media.Animation;
using Newtonsoft.Json;
using Microsoft.UI.Xaml.Controls.Primitives;
using Windows.UI.ViewManagement;
using static System.Runtime.InteropServices.JavaScript.JSType;
using System.Security.Cryptography;
using NorneVex.Helpers;
using NorneVex.Models;
using Plugin.Firebase.CloudMessaging;
using Plugin.Firebase.CloudMessaging.EventArgs;
using Windows.UI;

namespace NorneVex.Views;

public sealed partial class AssignChangeOffDayPage : BasePage
{
    public AssignChangeOffDayPage()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Chaining to this() builds the markup first, so the view model is attached to an element tree
    /// that already exists.
    /// </summary>
    public AssignChangeOffDayPage(NorneVex.ViewModels.AssignChangeOffDayViewModel viewModel) : this()
    {
        DataContext = viewModel;
        ViewModels.Add(viewModel);
    }

}
