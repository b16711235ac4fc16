/*
 * Wraps an airport model for lists and exposes the model's Name unchanged.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class AirportWrapper : WrapperBase<AirportModel>
{
    public AirportWrapper(AirportModel model) : base(model)
    {
    }

    public string Name => Model.Name;
}
