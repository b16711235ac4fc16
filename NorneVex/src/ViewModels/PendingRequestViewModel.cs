/*
 * Builds a request collection from the employee service and a command that opens the request
 * details page, then fills it by running Items.Fetch through the inherited ProcessAndDoSafeAsync;
 * OnLoadedCommand and LoadItems both call InitializeAsync, so a first load and a reload fetch
 * alike.
 */
using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels;
/// <summary>
/// The requests waiting for the manager, loaded each time the page loads; an item opens its details.
/// </summary>
public class PendingRequestViewModel : ListBaseViewModel
{
    public PendingRequestCollection Items { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PendingRequestViewModel(IEmployeeService service) : base()
    {
        // The command's RequestWrapper argument goes to the details page as its navigation
        // parameter.
        Items = new(service, new RelayCommand<RequestWrapper>(item => NavService.NavigateTo(PageUrls.REQUEST_DETAILS, item)));
        OnLoadedCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(InitializeAsync);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private async Task InitializeAsync()
    {
       await ProcessAndDoSafeAsync(Items.Fetch);
    }

    protected override Task LoadItems() => InitializeAsync();
}
