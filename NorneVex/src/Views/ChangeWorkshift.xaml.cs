namespace NorneVex.Views;

using NorneVex.Controls;
using NorneVex.ViewModels;

/// <summary>
/// Represents the Change Workshift page, allowing employees to request a change to their
/// work schedule by choosing dates and a selection from a picker, then submitting the request.
/// </summary>
public sealed partial class ChangeWorkshift : BasePage
{
    public ChangeWorkshiftViewModel ViewModel { get; }

    public ChangeWorkshift(ChangeWorkshiftViewModel viewModel)
    {
        ViewModel = viewModel;
        // Builds the controls declared in ChangeWorkshift.xaml; none of them exist before this
        // call.
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
