using System.Runtime.CompilerServices;
using NorneVex.Models.Collections;
using NorneVex.Services.Requests.Queries;

namespace NorneVex.ViewModels;
/// <summary>
/// Loads pending decisions once at construction from the given endpoint.
/// </summary>
public class PendingDecisionViewModel : ListBaseViewModel
{
    public PendingDecisionCollection Items { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PendingDecisionViewModel() : base()
    {
        Items = new(HttpClient, Mediator, _tokenManager, _cache, "Centeral/GetPendingDeacision");
        // Fire-and-forget: the constructor returns before the fetch ends, and a failure is not
        // observed here.
        _ = InitializeAsync();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private async Task InitializeAsync()
    {
        // The query takes a fixed argument of 115.
        await Items.Fetch(new GetPendingDecisionQuery(115));
    }
}
