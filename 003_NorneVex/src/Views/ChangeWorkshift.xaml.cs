namespace NorneVex.Views;

using NorneVex.Controls;

/// <summary>
/// Represents the Change Workshift page, allowing employees to request a change to their
/// work schedule by choosing dates and a selection from a picker, then submitting the request.
/// </summary>
public sealed partial class ChangeWorkshift : BasePage
{
    public ChangeWorkshift()
    {
        // Builds the controls declared in ChangeWorkshift.xaml; none of them exist before this
        // call.
        this.InitializeComponent();
    }
}
