/*
 * Builds an employee collection and a work-shift collection from the two services and gives the
 * same instances to the page and to the view model. The view model becomes the data context before
 * the markup loads.
 */
namespace NorneVex.Views
{
    public sealed partial class AssignWorkShiftPage : NorneVex.Controls.BasePage
    {
        public NorneVex.ViewModels.AssignWorkShiftViewModel ViewModel
        {
            get;
        }

        /// <summary>
        /// Leaves ViewModel, Employees and WorkShifts null and DataContext unset.
        /// </summary>
        public AssignWorkShiftPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The view model's lists are write-only, so the page makes them and shows its own references.
        /// </summary>
        public AssignWorkShiftPage(NorneVex.ViewModels.AssignWorkShiftViewModel viewModel, Lornetia.MobileApp.Core.Interrfaces.IAttendanceService attendance, Lornetia.MobileApp.Core.Interrfaces.IEmployeeService employees)
        {
            ViewModel = viewModel;
            // The chained assignment stores one collection in both places, so the page and the
            // view model share it.
            viewModel.Employees = Employees = new NorneVex.Models.EmployeesCollection(employees);
            viewModel.WorkShifts = WorkShifts = new NorneVex.Models.WorkshiftTypeCollection(attendance);
            DataContext = viewModel;
            this.InitializeComponent();
            // Registers the view model in the base page's ViewModels collection.
            ViewModels.Add(viewModel);
        }

        public NorneVex.Models.EmployeesCollection Employees { get; }

        public NorneVex.Models.WorkshiftTypeCollection WorkShifts { get; }
    }
}
