/*
 * Wraps a punch event for pick lists. The wrapped value is its own id, and Name is its display
 * text.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class PunchEventWrapper : WrapperBase<PunchEvent>
{
    public PunchEventWrapper(PunchEvent model) : base(model)
    {
    }

    public PunchEvent PunchEventId => Model;

    public string Name => Model.Text();
}
