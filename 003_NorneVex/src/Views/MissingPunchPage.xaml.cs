using NorneVex.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
namespace NorneVex.Views;

[Foundation.Register]
public sealed partial class MissingPunchPage : Controls.BasePage 
{

    public NorneVex.ViewModels.MissingPunchViewModel ViewModel { get; }

    public MissingPunchPage() : base()
    {
        // Creates the picker, date, time and note controls from the XAML before the page is shown.
        this.InitializeComponent();
    }
}
