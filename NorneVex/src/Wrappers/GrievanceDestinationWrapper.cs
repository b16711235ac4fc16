/*
 * Wraps a grievance department as a destination to choose. Name is the department name in the
 * app's language, and Id is the model's Id.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class GrievanceDestinationWrapper : WrapperBase<GrievanceDepartmentModel>
{
    public GrievanceDestinationWrapper(GrievanceDepartmentModel model) : base(model)
    {
    }

    public string Id => Model.Id;

    public string Name => Model.DepartmentName.Text();
}
