using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

/// <summary>
/// A department or company a dynamic request can name.
/// </summary>
public class DepartmentWrapper(DepartmentModel model) : WrapperBase<DepartmentModel>(model)
{
    public string Name => Model.Name?.English;

    public string Company => Model.Company?.English;
}
