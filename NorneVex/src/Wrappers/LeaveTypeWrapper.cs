/*
 * Wraps a leave type for pick lists. LeaveTypeId is the model's Id, and Name is in the app's
 * language.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class LeaveTypeWrapper : WrapperBase<LeaveTypeModel>
{
    public LeaveTypeWrapper(LeaveTypeModel model) : base(model)
    {
    }

    public string LeaveTypeId => Model.Id;

    public string Name => Model.Name.Text();
}
