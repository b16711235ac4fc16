/*
 * Backs a XAML page whose view model is whatever its DataContext holds. The injecting constructor
 * loads the markup first, then sets the DataContext and adds the view model to the base page's
 * ViewModels collection.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using NorneVex.ViewModels;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices.JavaScript;
using UIKit;
using Uno.UI.Xaml.Controls.Extensions;
using Microsoft.Extensions.Logging;
using NorneVex.Services;
using Windows.Media.Capture;
using Windows.Storage;
using Windows.UI;

namespace NorneVex.Views;

public sealed partial class AssignBenefitDisbursementPage : Controls.BasePage
{
    #region public AssignBenefitDisbursementViewModel ViewModel

    /// <summary>
    /// Hides the base member with new. The cast yields null while DataContext is null and throws if
    /// it holds another type.
    /// </summary>
    public new AssignBenefitDisbursementViewModel ViewModel => (AssignBenefitDisbursementViewModel)DataContext;

    #endregion public AssignBenefitDisbursementViewModel ViewModel

    public AssignBenefitDisbursementPage()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Chaining to this() builds the XAML tree before the DataContext is assigned.
    /// </summary>
    public AssignBenefitDisbursementPage(AssignBenefitDisbursementViewModel viewModel) : this()
    {
        DataContext = viewModel;
        ViewModels.Add(viewModel);
    }
}
