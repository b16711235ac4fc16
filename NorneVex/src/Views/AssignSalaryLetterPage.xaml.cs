using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

public sealed partial class AssignSalaryLetterPage : NorneVex.Controls.BasePage
{
    public global::NorneVex.ViewModels.AssignSalaryLetterViewModel ViewModel
    {
        get;
    }

    /// <summary>
    /// InitializeComponent builds the XAML card form; members touching its controls must run after
    /// it.
    /// </summary>
    public AssignSalaryLetterPage()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// The page shows the view model the app creates for it.
    /// </summary>
    public AssignSalaryLetterPage(AssignSalaryLetterViewModel viewModel) : this()
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        ViewModels.Add(viewModel);
    }
}
