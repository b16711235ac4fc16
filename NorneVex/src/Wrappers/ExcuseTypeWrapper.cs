/*
 * Wraps an excuse type for pick lists. Key and ExcuseTypeId both return the model's Id, and Name
 * is the localized text.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class ExcuseTypeWrapper : WrapperBase<ExcuseTypeModel>
{
    public ExcuseTypeWrapper(ExcuseTypeModel model) : base(model)
    {
    }

    public string Key => Model.Id;

    public string ExcuseTypeId => Key;

    public string Name => Model.Name.Text();
}
