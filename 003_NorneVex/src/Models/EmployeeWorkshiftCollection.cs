using NorneVex.Services;
using NorneVex.Wrappers;

namespace NorneVex.Models;

/// <summary>
/// Loads the first page of work shifts; error and empty results add nothing.
/// </summary>
public class EmployeeWorkshiftCollection : BaseCollection<WorkshiftWrapper>
{
    public EmployeeWorkshiftCollection()
    {
        _ = MicrosoftInfoService.GetEmployeeShifts(LoadCount)
            .ContinueWith(async s =>
            {
                var source = await MainThread.InvokeOnMainThreadAsync(s.Result);

                if (source?.Error is not null)
                {
                    Error = source.Error;
                    return;
                }

                if (source!.IsEmpty)
                {
                    IsEmpty = true;
                    return;
                }

                // Fewer results than LoadCount means no further page exists.
                if (source!.Count() < LoadCount)
                {
                    HasMoreItems = false;
                }

                AddItems(source!);

            });
    }    
}
