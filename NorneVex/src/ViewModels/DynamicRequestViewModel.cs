/*
 * Loads a server-defined form for a request type, checks that required fields have values, and
 * submits the field values through IEssService. PopulateRequestAsync must run first: it stores the
 * type id that SubmitAsync needs, then raises DynamicRequestLoaded once DynamicRequest is set.
 * Validation runs only while IsFormReady is true. It pairs each FieldValues key with the
 * DynamicFields entry of the same FieldName. SubmitAsync validates, reports errors field by field,
 * then posts and reports the service result through ShowMessage.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels;

public class DynamicRequestViewModel(IEssService service) : BaseViewModel
{
    private readonly IEssService _service = service;

    private readonly IAsyncRelayCommand _submitCommand;
    private readonly IAsyncRelayCommand<string> _searchEmployeeCommand;
    private readonly IAsyncRelayCommand<string> _searchDepartmentCommand;
    private readonly IAsyncRelayCommand<string> _searchCompanyCommand;

    public IAsyncRelayCommand SubmitCommand => _submitCommand;

    public IAsyncRelayCommand<string> SearchEmployeeCommand => _searchEmployeeCommand;
    public IAsyncRelayCommand<string> SearchDepartmentCommand => _searchDepartmentCommand;
    public IAsyncRelayCommand<string> SearchCompanyCommand => _searchCompanyCommand;

    /// <summary>
    /// Set only by PopulateRequestAsync; while it is null, SubmitAsync sends nothing.
    /// </summary>
    private string? _dynamicRequestTypeId;

    private DynamicFormDto _dynamicRequest = null!;
    private Dictionary<string, object> _fieldValues = null!;

    public event Action? DynamicRequestLoaded;

    public DynamicFormDto DynamicRequest
    {
        private get
        {
            return _dynamicRequest;
        }
        set => SetProperty(ref _dynamicRequest, value);
    }

    public Dictionary<string, object> FieldValues
    {
        private get => _fieldValues;
        set => SetProperty(ref _fieldValues, value);
    }

    public EmployeesCollection Employees { private get; set; } = null!;
    public GrievanceDestinationCollection Departments { get; private set; } = null!;
    public GrievanceDestinationCollection Companies { get; private set; } = null!;

    public EmployeeWrapper AssignedEmployeeWrapper { private get; set; } = null!;
    public GrievanceDestinationWrapper DepartmentWrapper { private get; set; } = null!;
    public GrievanceDestinationWrapper CompanyWrapper { private get; set; } = null!;

    private string _title = null!;

    public string Title
    {
        private get => _title;
        set => SetProperty(ref _title, value);
    }

    private bool _isFormReady;

    public bool IsFormReady
    {
        private get => _isFormReady;
        // This setter raises no property change. Setting true runs Validate at once, and setting
        // false makes every later Validate call return early.
        set
        {
            _isFormReady = value;

            if (value)
                Validate();
        }
    }

    private bool _hasFields;

    public bool HasFields
    {
        private get => _hasFields;
        set => SetProperty(ref _hasFields, value);
    }

    public async Task PopulateRequestAsync(string requestTypeId)
    {
        _dynamicRequestTypeId = requestTypeId;
        var result = await _service.GetDynamicFormAsync(requestTypeId);
        // A null Data becomes an empty form, so listeners of DynamicRequestLoaded always get a
        // non-null DynamicRequest.
        DynamicRequest = result.Data ?? new DynamicFormDto();
        DynamicRequestLoaded?.Invoke();
    }

    public override void Validate()
    {
        if (!_isFormReady)
            return;

        base.Validate();

        foreach (var field in FieldValues)
        {
            // A field counts as missing only when its value is null and its matching form field is
            // required. For example, {"Reason": null} with Reason.IsRequired true gets the
            // required message. A key with no matching form field ends in null, falls to false,
            // and gets no error.
            if (field.Value == null && (DynamicRequest.DynamicFields.FirstOrDefault(o => o.FieldName == field.Key)?.IsRequired ?? false))
            {
                ErrorsCollection[field.Key].Add(AppResources.Validation_Required);
            }
        }
    }

    private async Task SubmitAsync()
    {
        Validate();

        if (HasErrors)
        {
            // Shows one message per field that has errors, built from the key and its first error
            // only.
            foreach (var field in FieldValues.Where(o => ErrorsCollection[o.Key].Count > 0))
                ShowMessage(field.Key + " " + ErrorsCollection[field.Key].First());

            return;
        }

        if (_dynamicRequestTypeId == null) return;

        // IsBusy is set only after validation passes and a type id exists, so those early returns
        // never leave it true.
        IsBusy = true;

        var submitDto = new DynamicRequestSubmitDto
        {
            DynamicRequestTypeId = _dynamicRequestTypeId,
            Fields = FieldValues
        };

        var result = await _service.SubmitDynamicRequestAsync(submitDto);

        if (result.Success)
        {
            ShowMessage("Request submitted successfully", isError: false);
            IsFormReady = false;
            Validate();
        }
        else
        {
            // Server-side errors take priority and are shown together, one per line. IsBusy is
            // reset here because this branch returns early.
            if (result.Errors?.Count > 0)
            {
                ShowMessage(string.Join('\n', result.Errors));
                IsBusy = false;
                return;
            }

            // With no message, an exception built from the result, or from its exception when one
            // is present, is shown with its stack trace.
            if (result.Message == null)
            {
                var ex = result.Exception == null ? ExceptionHelpers.GetAppException(result) : ExceptionHelpers.GetAppException(result.Exception);

                ShowMessage(ex.Message + '\n' + ex.StackTrace);
            }
            else ShowMessage(result.Message);
        }

        IsBusy = false;
    }
}
