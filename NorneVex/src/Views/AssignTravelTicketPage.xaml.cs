using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Controls;
using NorneVex.Models;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// A travel ticket filed for an employee the manager picks: the plainest view of
/// AssignTravelTicketViewModel. The view model's lists are write-only, so the page makes them and
/// shows its own references.
/// </summary>
public sealed partial class AssignTravelTicketPage : BasePage
{
    public EmployeesCollection Employees { get; }
    public AirportCollection DepartureAirports { get; }
    public AirportCollection ArrivalAirports { get; }

    public AssignTravelTicketPage(AssignTravelTicketViewModel viewModel, IEssService service, IEmployeeService employees)
    {
        viewModel.Employees = Employees = new EmployeesCollection(employees);
        viewModel.DepartureAirports = DepartureAirports = new AirportCollection(service);
        viewModel.ArrivalAirports = ArrivalAirports = new AirportCollection(service);
        DataContext = viewModel;
        this.InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
