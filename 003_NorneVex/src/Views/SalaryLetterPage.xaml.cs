using NorneVex.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.UI;

namespace NorneVex.Views;

public sealed partial class SalaryLetterPage : Controls.BasePage
{
    public SalaryLetterViewModel ViewModel { get; }

    public SalaryLetterPage()
    {
        // ViewModel is assigned before InitializeComponent, so any x:Bind to it sees a non-null
        // value while the form loads.
        ViewModel = new SalaryLetterViewModel(this);
        this.InitializeComponent();
    }
}
