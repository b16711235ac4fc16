/*
 * Wraps an exit-entry visa duration for pick lists. The wrapped value is its own id, and Name is
 * the display text that DisplayText gives for it.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class ExitEntryVisaDurationWrapper : WrapperBase<ExitEntryVisaDuration>
{
    public ExitEntryVisaDurationWrapper(ExitEntryVisaDuration model) : base(model)
    {
    }

    public ExitEntryVisaDuration ExitEntryVisaDurationId => Model;

    public string Name => Model.Text();
}
