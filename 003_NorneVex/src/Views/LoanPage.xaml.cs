using Lornetia.MobileApp.Shared.Features.Ess.ViewModels;
using NorneVex.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Windows.Storage.Pickers;
using Windows.Storage.Streams;

namespace NorneVex.Views;

[Foundation.Register]

public sealed partial class LoanPage : Controls.BasePage
{
    public NorneVex.ViewModels.LoanViewModel ViewModel { get; }

    public LoanPage() : base()
    {
        // Builds the controls declared in LoanPage.xaml; none of the form fields exist until this
        // call returns.
        this.InitializeComponent();
    }
}
