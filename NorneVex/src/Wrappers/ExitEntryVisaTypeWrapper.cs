/*
 * Wraps an exit-entry visa type for pick lists. The wrapped value is its own id, and Name is its
 * display text.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class ExitEntryVisaTypeWrapper : WrapperBase<ExitEntryVisaType>
{
    public ExitEntryVisaTypeWrapper(ExitEntryVisaType model) : base(model)
    {
    }

    public ExitEntryVisaType ExitEntryVisaTypeId => Model;

    public string Name => Model.Text();
}
