using NorneVex.Models;
using NorneVex.Services;
using NorneVex.Wrappers;

namespace NorneVex.Areas.DynamicRequests.Collections;

/// <summary>
/// Loads all members at once; an error or an empty result stops before any items are added.
/// </summary>
public class EmployeeDynamicRequestCollection : BaseCollection<EmployeeWrapper>
{
    public EmployeeDynamicRequestCollection()
    {
        _ = MicrosoftInfoService.GetMembers()
            .ContinueWith(async s =>
            {
                var source = await MainThread.InvokeOnMainThreadAsync(s.Result);

                // An error is checked first, so a failed result is never treated as empty.
                if (source?.Error is not null)
                {
                     Error = source.Error;
                    return;
                }

                // HasMoreItems stays unchanged on the error and empty paths.
                if(source!.IsEmpty)
                {
                    IsEmpty = true;
                    return;
                }

                AddItems(source!);

                HasMoreItems = false;
            });
    }
}
