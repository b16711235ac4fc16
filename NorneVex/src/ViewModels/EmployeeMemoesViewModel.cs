using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Models;

namespace NorneVex.ViewModels;

/// <summary>
/// My memos, newest first, loaded when the page shows; a memo opens its details.
/// </summary>
public class EmployeeMemoesViewModel : BaseViewModel
{
    public EmployeeMemoCollection Memoes { get; }

    /// <summary>
    /// Opens the clicked memo's details; each memo in the list carries it.
    /// </summary>
    public ICommand ClickMemoCommand { get; }

    public Visibility SpinnerVisibility => Memoes.IsBusy ? Visibility.Visible : Visibility.Collapsed;

    public EmployeeMemoesViewModel(IMemoService service, INavigationService navigation)
    {
        ClickMemoCommand = EmployeeMemoCollection.OpenDetails(navigation, PageUrls.MEMO_DETAILS);
        Memoes = new EmployeeMemoCollection(service, ClickMemoCommand);
        ((System.ComponentModel.INotifyPropertyChanged)Memoes).PropertyChanged += (_, e) => { if (e.PropertyName == nameof(Memoes.IsBusy)) OnPropertyChanged(nameof(SpinnerVisibility)); };
    }

    public override Task OnLoadedAsync() => Memoes.RefreshCommand.ExecuteAsync(null);
}
