/*
 * Off-day change page that stores, binds and registers its view model around loading the markup.
 */
using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// Perubahan Off Day.
/// </summary>
public sealed partial class ChangeOffDayPage : BasePage
{
    /// <summary>
    /// Set once, in the constructor, to the same object used as DataContext.
    /// </summary>
    public ChangeOffDayViewModel ViewModel { get; }

    public ChangeOffDayPage(ChangeOffDayViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
