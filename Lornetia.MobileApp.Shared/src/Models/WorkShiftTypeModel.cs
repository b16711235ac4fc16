/*
 * Work shift type with id, localized name and code, built on BaseModel.
 */
namespace Lornetia.MobileApp.Shared.Models;

public class WorkShiftTypeModel : BaseModel
{
    public string Id { get; set; }

    private string _id;
    public LocaleString Name { get; set; }

    private LocaleString _name;
    public string Code { get; set; }

    private string _code;
}
