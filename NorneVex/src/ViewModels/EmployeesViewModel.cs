using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Models;

namespace NorneVex.ViewModels;

/// <summary>
/// The employees the signed-in manager may pick (App.EmployeesVM): loaded once, then filtered by Search.
/// </summary>
public class EmployeesViewModel(IEmployeeService service) : BaseViewModel
{
    public string Search { get; set; }

    public EmployeesCollection Employees { get; } = new(service);

    public Task LoadRecords() => Employees.SearchAsync(null);

    public Task Filter() => Employees.SearchAsync(Search);
}
