/*
 * Collects a purchase assigned to an employee (date, reason, amount and an optional attachment),
 * validates it, sends it to the ESS service, publishes the created record and navigates back. The
 * employee list is an EmployeesCollection built from an IEmployeeService. Only the two-argument
 * constructor assigns it, after first running the one-argument constructor, which sets up the
 * service and commands. Searching employees is delegated to that collection.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Events.Message;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Models;
using NorneVex.Services;
using NorneVex.Wrappers;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Windows.Storage;

namespace NorneVex.ViewModels;


public class AssignPurchaseViewModel : BaseViewModel
{
    #region Private fields

    private readonly IEssService _service;

    private bool _employeeSelected;
    #endregion

    #region Commands

    public IAsyncRelayCommand SubmitCommand { get; }
    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

    #endregion
    #region Fields

    private DateTimeOffset? _date;
    [Required(ErrorMessageResourceName = "Validation_Required",
    ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = "Date", ResourceType = typeof(AppResources))]
    public DateTimeOffset? Date { get => _date; set => Set(ref _date, value, "Validation"); }
    private string _purchaseReason;
    [Required(ErrorMessageResourceName = "Validation_Required",
    ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = "PurchaseReason", ResourceType = typeof(AppResources))]
    public string PurchaseReason
    {
        get => _purchaseReason;
        set => Set(ref _purchaseReason, value, "Validation");
    }
    private decimal? _decimalAmount;
    [Display(Name = "SalaryPenalty_Amount", ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = "Validation_Required", ErrorMessageResourceType = typeof(AppResources))]
    public decimal? Amount { get => _decimalAmount; set => Set(ref _decimalAmount, value, "Validation"); }

    private StorageFile? _invoice;
    [Display(Name = "Invoice", ResourceType = typeof(AppResources))]
    public StorageFile? Attachment { get => _invoice; set => Set(ref _invoice, value, "Validation"); }

    public bool EmployeeSelected
    {
        get => _employeeSelected;
        set => Set(ref _employeeSelected, value);
    }

    private EmployeeWrapper _assignedEmployeeWrapper;
    [Display(Name = "Employee", ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = "Validation_Required", ErrorMessageResourceType = typeof(AppResources))]
    public EmployeeWrapper AssignedEmployeeWrapper { get => _assignedEmployeeWrapper; set => Set(ref _assignedEmployeeWrapper, value); }

    private EmployeesCollection _employees;
    public EmployeesCollection Employees { get => _employees; set => Set(ref _employees, value); }
    #endregion

    /// <summary>
    /// The employees to pick from are the ones the signed-in manager may search.
    /// </summary>
    public AssignPurchaseViewModel(IEssService service, IEmployeeService employees) : this(service)
    {
        // Runs after the chained constructor, so the commands already exist. SearchEmployeeCommand
        // reads Employees when it executes, not when it is created.
        Employees = new(employees);
    }

    public AssignPurchaseViewModel(IEssService service)
    {
        _service = service ?? throw new ArgumentNullException(nameof(service));

        SubmitCommand = new AsyncRelayCommand(async () =>
        {
            Validate();
            if (IsValid is false)
            {
                ValidationsVisible();
                return;
            }
            else
            {
                // The file is converted before the request is built because the model carries the
                // resulting media object. This step runs only after validation has passed.
                var media = await Attachment.ConvertIntoMediaModelAsync();

                var result = await _service.AddPurchaseAsync(new PurchaseModel
                {
                    Amount = Amount.Value,
                    Attachment = media,
                    Date = DateTime.Parse(Date.ToString()),
                    PurchaseReason = PurchaseReason,
                    EmployeeId = AssignedEmployeeWrapper.EmployeeId
                });
                // The service's result is published wrapped in PurchaseCreatedMessage, and
                // Publish's return value is discarded.
                _ = MessagingCenter.Default.Publish(new PurchaseCreatedMessage(result));
            }

            await BackAsync();
        });

        // The same pattern as the other assign forms: the shared employee search text is swapped
        // in and used for the server's filter.
        SearchEmployeeCommand = new AsyncRelayCommand<string>(async (text) =>
        {
            // The search runs on the Employees collection itself, which is built from the
            // IEmployeeService given to the two-argument constructor.
            await Employees.SearchAsync(text);
        });
    }
}
