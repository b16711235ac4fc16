using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class WorkshiftTypeWrapper : WrapperBase<WorkShiftTypeModel>
{
    public WorkshiftTypeWrapper(WorkShiftTypeModel model) : base(model)
    {
    }

    public string Id => Model.Id;

    public string Name => Model.Name.Text();

    /// <summary>
    /// The name, as a list shows the item.
    /// </summary>
    public override string ToString() => Name;
}
