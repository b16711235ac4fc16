/*
 * Builds a decision collection from the employee service and a command that opens the details
 * page, then fetches it through the inherited ProcessAndDoSafeAsync; the page-load command and the
 * LoadItems override both run InitializeAsync, so every load takes the same fetch path.
 */
using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using NorneVex.Models.Collections;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels;
/// <summary>
/// The decisions waiting for the manager, loaded each time the page loads; an item opens its details.
/// </summary>
public class PendingDecisionViewModel : ListBaseViewModel
{
    public PendingDecisionCollection Items { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PendingDecisionViewModel(IEmployeeService service) : base()
    {
        // The wrapper the command receives is passed on as the details page parameter.
        Items = new(service, new RelayCommand<DecisionWrapper>(item => NavService.NavigateTo(PageUrls.DECISION_DETAILS, item)));
        OnLoadedCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(InitializeAsync);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private async Task InitializeAsync()
    {
        await ProcessAndDoSafeAsync(Items.Fetch);
    }

    protected override Task LoadItems() => InitializeAsync();
}
