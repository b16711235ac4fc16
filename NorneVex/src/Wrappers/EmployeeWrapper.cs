using Lornetia.MobileApp.Shared.Models;
using NorneVex.Services;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.Wrappers;

/// <summary>
/// An employee along with the avatar image to show.
/// </summary>
public class EmployeeWrapper(EmployeeModel model) : WrapperBase<EmployeeModel>(model)
{
    public string EmployeeId => Model.Id;

    public string AdUsername => Model.AdUsername;

    public EmployeeModel Data => Model;

    /// <summary>
    /// The list the employee was picked from (EmployeesCollection sets it as the employee is added).
    /// </summary>
    public NorneVex.Models.EmployeesCollection? Parent { get; internal set; }

    /// <summary>
    /// An employee found by a search, ready to pick.
    /// </summary>
    public static implicit operator EmployeeWrapper(EmployeeModel model) => new(model);

    public string Name => Model.Name.Text();

    /// <summary>
    /// The name, as a list of employees shows each item.
    /// </summary>
    public override string ToString() => Name;

    public ImageSource Avatar { set => SetProperty(value); }
}
