using System.Runtime.CompilerServices;
using NorneVex.Models;

namespace NorneVex.ViewModels;
/// <summary>
/// Loads pending requests once at construction from the given endpoint.
/// </summary>
public class PendingRequestViewModel : ListBaseViewModel
{
    public PendingRequestCollection Items { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PendingRequestViewModel() : base()
    {
        Items = new(HttpClient, Mediator, _tokenManager, "Centeral/GetPendingRequest");
        // Not awaited; the list fills in after the constructor returns.
        _ = InitializeAsync();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private async Task InitializeAsync()
    {
       await Items.Fetch();
    }
}
