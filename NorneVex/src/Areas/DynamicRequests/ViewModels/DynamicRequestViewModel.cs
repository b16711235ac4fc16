/*
 * Turns a request type fetched by id into a fillable form and submits the answers. Setting
 * RequestType builds one field view model per supported field kind in SetFields, then
 * GroupFieldsBySteps sorts them under their steps for display. On submit, CollectFieldValues turns
 * each answer into a response (files first, then one pass per field kind), ValidateFields runs
 * each field's own checks and its validation rule against that text, and only a form with no
 * failures is sent to the service, after which the answers are cleared. FieldsGrouped and
 * FieldsGroupedBySteps hold the same view models as Fields, so an answer entered under a step is
 * what submit reads.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Areas.DynamicRequests.Collections;
using NorneVex.Areas.DynamicRequests.Models;
using NorneVex.Areas.DynamicRequests.ViewModels.Fields;
using NorneVex.Controls;
using NorneVex.Helpers.Commands;
using NorneVex.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using NorneVex.Managers;
using NorneVex.Services;
using Microsoft.Extensions.DependencyInjection;
using Windows.Storage;


namespace NorneVex.Areas.DynamicRequests.ViewModels;

public class DynamicRequestViewModel : BaseViewModel
{
    /// <summary>
    /// Loads the request type, is handed to the department, employee and company pickers, and
    /// receives the submitted form.
    /// </summary>
    private readonly IDynamicRequestService _service;

    private string _title;
    private RequestTypeDynamicModel _requestType;
    private ObservableCollection<DynamicFieldBaseViewModel>? _fields;
    private ObservableCollection<IGrouping<StepDynamicModel, DynamicFieldBaseViewModel>> _fieldsGrouped;
    private ObservableCollection<StepFieldCollection> _fieldsGroupedBySteps;
    private bool _isLoadingRequest;
    public bool IsLoadingRequest
    {
        get => _isLoadingRequest;
        set
        {
            if (_isLoadingRequest != value)
            {
                _isLoadingRequest = value;
                NotifyPropertyChanged();
            }
        }
    }
    public string Title
    {
        get => _title;
        set
        {
            if (_title != value)
            {
                _title = value;
                NotifyPropertyChanged();
            }
        }
    }
    /// <summary>
    /// Setting this builds the form: Title comes from the English name, and Fields and both
    /// groupings are rebuilt when the type has fields.
    /// </summary>
    public RequestTypeDynamicModel RequestType
    {
        get => _requestType;
        set
        {
            if (_requestType != value)
            {
                _requestType = value;
                NotifyPropertyChanged();
            }

            // This runs even when the reference did not change, so assigning the same request type
            // again rebuilds the fields.
            Title = _requestType?.Title?.English;

            if (_requestType?.Fields is not null)
            {
                SetFields();
            }
        }
    }
    /// <summary>
    /// Null until a request type with fields is set; each rebuild assigns a new collection rather
    /// than clearing the old one.
    /// </summary>
    public ObservableCollection<DynamicFieldBaseViewModel>? Fields
    {
        get => _fields;
        set
        {
            if (_fields != value)
            {
                _fields = value;
                NotifyPropertyChanged();
            }
        }
    }
    public ObservableCollection<IGrouping<StepDynamicModel, DynamicFieldBaseViewModel>> FieldsGrouped
    {
        get => _fieldsGrouped;
        set
        {
            if (_fieldsGrouped != value)
            {
                _fieldsGrouped = value;
                NotifyPropertyChanged();
            }
        }
    }
    /// <summary>
    /// Same view models as FieldsGrouped, wrapped as one StepFieldCollection per step.
    /// </summary>
    public ObservableCollection<StepFieldCollection> FieldsGroupedBySteps
    {
        get => _fieldsGroupedBySteps;
        set
        {
            if (_fieldsGroupedBySteps != value)
            {
                _fieldsGroupedBySteps = value;
                NotifyPropertyChanged();
            }
        }
    }
    public ICommand SubmitCommand { get; }
    public DynamicRequestViewModel(
        IDynamicRequestService service)
    {
        _service = service;
        SubmitCommand = new AsyncRelayCommand(SubmitAsync);
    }

    /// <summary>
    /// Loads the form whose id the page was navigated to with.
    /// </summary>
    public override async Task OnLoadedAsync()
    {
        // Only a string NavigationData starts a load; any other value leaves the form empty. The
        // assignment goes through the RequestType setter, so the whole form is built before this
        // await returns.
        if (NavigationData is string id)
            await ProcessAndDoSafeAsync(async () => RequestType = await _service.GetRequestTypeById(id));
        // Any ErrorMessage present once loading ends is shown as a danger alert.
        if (ErrorMessage is not null)
            await NavigationService.ShowAlert(AppResources.OperationFailed, ErrorMessage, AlertType.Danger);
    }

    // Private methods
    private void SetFields()
    {
        // IsLoadingRequest stays true through the whole rebuild, grouping included, and is cleared
        // only after GroupFieldsBySteps.
        IsLoadingRequest = true;
        if (_requestType?.Fields is not null)
        {
            Fields = [];
            for (int i = 0; i < _requestType.Fields.Count; i++)
            {
                var field = _requestType.Fields[i];

                // The field's position in the list is written back onto the model as Order, which
                // GroupFieldsBySteps sorts on later; the third field gets Order 2.
                field.Order = i;
                // Options are sorted by their own Order and built from each option's id and
                // English name; a field without options gets an empty list. Every field gets this
                // list, though only the option kinds use it.
                var options = new ObservableCollection<SelectOption>(field.Options?.OrderBy(o => o.Order).Select(o => new SelectOption(o.Id, o.Name?.English, o.Id)) ?? []);
                DynamicFieldBaseViewModel element;
                // A type the app has no view for is skipped, yet it still takes up an index, so
                // the Order values can have gaps.
                switch (field.Type)
                {
                    case DynamicRequestFieldType.ShortAnswer:
                        element = new ShortAnswerViewModel(field);
                        break;
                    case DynamicRequestFieldType.Paragraph:
                        element = new ParagraphAreaViewModel(field);
                        break;
                    case DynamicRequestFieldType.Date:
                        element = new DateViewModel();
                        break;
                    case DynamicRequestFieldType.Option_Checkbox:
                        element = new OptionCheckboxViewModel { Options = options };
                        break;
                    case DynamicRequestFieldType.Option_Radio:
                        // One radio group per field
                        options.ToList().ForEach(o => o.GroupName = field.Id);
                        element = new OptionRadioViewModel(field) { Options = options };
                        break;
                    case DynamicRequestFieldType.Option_DropDown:
                        element = new OptionDropdownViewModel(field) { Options = options };
                        break;
                    case DynamicRequestFieldType.File_General:
                    case DynamicRequestFieldType.File_Image:
                        element = new FileInputViewModel();
                        break;
                    case DynamicRequestFieldType.Duration:
                        element = new DurationViewModel();
                        break;
                    case DynamicRequestFieldType.Time:
                        element = new TimeViewModel(field);
                        break;
                    case DynamicRequestFieldType.Predefined_Departments:
                        element = new SelectDepartmentViewModel(field, _service);
                        break;
                    case DynamicRequestFieldType.Predefined_EmployeeList:
                        element = new SelectEmployeeViewModel(field, _service);
                        break;
                    case DynamicRequestFieldType.Predefined_Companies:
                        element = new SelectCompanyViewModel(field, _service);
                        break;
                    default:
                        continue;
                }

                // These are set after construction, so view models built with no model (date,
                // checkbox, file, duration) only get Field here; IsRequired and Question read it,
                // so their checks depend on this step.
                element.Type = field.Type;
                element.Label = field.Name?.English;
                element.FieldId = field.Id;
                element.Field = field;
                element.Step = field.Step;

                Fields.Add(element);
            }

            // Grouping runs once after all fields are added, so the step views see the complete
            // list.
            GroupFieldsBySteps();
            IsLoadingRequest = false;
        }
    }
    /// <summary>
    /// Adds one response per answered field of the kind: its answer as text, which is left out
    /// when it is null or empty.
    /// </summary>
    private static void Fill<T>(ApplyDynamicRequestModel entity, IEnumerable<DynamicFieldBaseViewModel>? fields, Func<T, string?> answer)
    {
        // A null field list adds nothing. T has no constraint, so the cast back to the base type
        // goes through object; every caller passes a field view model type.
        foreach (var item in fields?.OfType<T>() ?? [])
        {
            // The answer delegate runs twice per field, once for the check and once for the value.
            if (!string.IsNullOrEmpty(answer(item)))
                entity.Responses.Add(new FieldResponseDynamicModel(((DynamicFieldBaseViewModel)(object)item!).FieldId) { Value = answer(item) });
        }
    }
    /// <summary>
    /// A dropdown, like a radio field, sends the id of the chosen option.
    /// </summary>
    private void FillOptionsDropdown(ApplyDynamicRequestModel model) => Fill<OptionDropdownViewModel>(model, Fields, d => d.SelectedOption?.Value);
    private void FillShortAnswers(ApplyDynamicRequestModel entity) => Fill<ShortAnswerViewModel>(entity, Fields, d => d.Value);
    private void FillParagraphArea(ApplyDynamicRequestModel entity) => Fill<ParagraphAreaViewModel>(entity, Fields, d => d.Value);
    /// <summary>
    /// Dates are sent as yyyy-MM-dd, whatever the current culture.
    /// </summary>
    private void FillDate(ApplyDynamicRequestModel entity) => Fill<DateViewModel>(entity, Fields, d => d.Value?.ToString("yyyy-MM-dd"));
    /// <summary>
    /// The ticked options' ids, comma-joined; a field with nothing ticked is left out.
    /// </summary>
    private void FillOptionCheckbox(ApplyDynamicRequestModel entity) => Fill<OptionCheckboxViewModel>(entity, Fields, d => string.Join(", ", d.SelectedOptions?.Select(o => o.Value) ?? []));
    private void FillOptionRadio(ApplyDynamicRequestModel entity) => Fill<OptionRadioViewModel>(entity, Fields, d => d.SelectedOption?.Value);
    /// <summary>
    /// Example: 1 day 2 h 3 min 4 s gives "1d 2h 3m 4s".
    /// </summary>
    private void FillDuration(ApplyDynamicRequestModel entity) => Fill<DurationViewModel>(entity, Fields, d => d.Value is { } v ? $"{v.Days}d {v.Hours}h {v.Minutes}m {v.Seconds}s" : null);
    /// <summary>
    /// hh\:mm gives the hours part and the minutes with leading zeros: 9 h 5 min gives "09:05".
    /// Days and seconds are not sent.
    /// </summary>
    private void FillTime(ApplyDynamicRequestModel entity) => Fill<TimeViewModel>(entity, Fields, d => d.Value is { } v ? $"{v:hh\\:mm}" : null);
    /// <summary>
    /// The department, employee and company pickers send the id of the chosen item.
    /// </summary>
    private void FillDepartment(ApplyDynamicRequestModel entity) => Fill<SelectDepartmentViewModel>(entity, Fields, d => d.Departments.SelectedItem?.Model.Id);
    private void FillEmployees(ApplyDynamicRequestModel entity) => Fill<SelectEmployeeViewModel>(entity, Fields, d => d.Employees.SelectedItem?.Model.Id);
    private void FillCompany(ApplyDynamicRequestModel entity) => Fill<SelectCompanyViewModel>(entity, Fields, d => d.Companies.SelectedItem?.Model.Id);
    /// <summary>
    /// Marks every field and the page busy for the length of a submit; SetNotBusy clears both.
    /// </summary>
    private void SetBusy()
    {
        foreach (var f in Fields ?? []) f.IsBusy = true;
        IsBusy = true;
    }
    private void SetNotBusy()
    {
        foreach (var f in Fields ?? []) f.IsBusy = false;
        IsBusy = false;
    }
    /// <summary>
    /// Shows the first failure, with how many there are; false when the form may not be sent.
    /// </summary>
    private async Task<bool> ValidateFields(ApplyDynamicRequestModel entity)
    {
        string? message = null;
        // IsValid is false only when there is no request type or no fields, which gets the generic
        // inputs message; otherwise the first result, if any, is shown.
        if(IsValid(entity, out var validationResults))
        {
            if(validationResults.Any())
            {
                var totalResults = validationResults.Count;
                message = validationResults.First().ErrorMessage;

                // Example: three failures whose first reads "Name is required" give "Name is
                // required 1/3".
                if(totalResults > 1)
                    message = $"{message} 1/{totalResults}";
            }
        }
        else
        {
            message = AppResources.Validation_Inputs;
        }

        // Overwritten on every call, so a passing check clears an earlier failure.
        ErrorMessage = message;
        if (message is not null)
            await NavigationService.ShowAlert($"{AppResources.OperationFailed} - {AppResources.Requests}", message, AlertType.Danger);
        return message is null;
    }
    /// <summary>
    /// Each field's own checks (a required answer), then the field's validation rule on the answer
    /// it sends; false when there is no form.
    /// </summary>
    private bool IsValid(ApplyDynamicRequestModel entity, out List<ValidationResult> results)
    {
        // Works on the responses already collected, so it must follow CollectFieldValues;
        // required-field and rule failures come in field order.
        results = [];
        foreach (var field in Fields ?? [])
        {
            results.AddRange(field.Validate());
            var rule = field.Field.Validation;
            // The rule sees the text the field will send, such as the yyyy-MM-dd date or the
            // comma-joined checkbox ids. A field with no response, such as an empty or file field,
            // skips its rule; a missing required answer is caught by field.Validate above.
            var answer = entity.Responses.FirstOrDefault(r => r.FieldId == field.FieldId)?.Value;
            if (rule is not null && answer is not null && !Passes(rule, answer))
                results.Add(new ValidationResult(rule.Message?.English ?? $"{field.Question}: {rule.ValidationMethod}"));
        }
        return _requestType is not null && Fields is not null;
    }
    /// <summary>
    /// Whether the answer keeps the rule: numbers, dates, times and durations compare as such, text
    /// by length or content; a rule on a value that does not read as its type fails.
    /// </summary>
    private static bool Passes(FieldValidationDyanmicModel rule, string answer)
    {
        // Read turns text into a comparable value of the rule's type, or null when it does not
        // parse. Other types keep the text, which compares as a string.
        IComparable? Read(string? text) => rule.ValidationType switch
        {
            FieldValidationType.Number => decimal.TryParse(text, out var n) ? n : null,
            FieldValidationType.Date => DateTime.TryParse(text, out var d) ? d.Date : null,
            FieldValidationType.Time or FieldValidationType.Duration => TimeSpan.TryParse(text, out var t) ? t : null,
            _ => text,
        };
        // The pattern may match anywhere in the answer, since no anchors are added.
        if (rule.ValidationType == FieldValidationType.RegEx)
            return Regex.IsMatch(answer, rule.Value ?? string.Empty);
        // The answer and both rule bounds are read the same way. Example: a Number rule
        // GreaterThan with Value "10" and answer "12" reads 12 and 10, CompareTo is positive, and
        // the rule passes.
        var (value, first, second) = (Read(answer), Read(rule.Value), Read(rule.SecondValue));
        // count serves MinChars and MaxChars; a Value that is not an integer leaves it 0. Example:
        // MinChars with Value "5" and answer "abc" fails, since 3 is below 5.
        int.TryParse(rule.Value, out var count);
        // Both ends are included: with bounds 1 and 10, an answer of 10 passes. A null value makes
        // the lifted comparison false.
        bool Between() => value?.CompareTo(first) >= 0 && value.CompareTo(second) <= 0;
        // A method with no case below passes.
        return rule.ValidationMethod switch
        {
            FieldValidationMethod.Equals => value?.CompareTo(first) == 0,
            FieldValidationMethod.NotEqual => value?.CompareTo(first) != 0,
            FieldValidationMethod.GreaterThan => value?.CompareTo(first) > 0,
            FieldValidationMethod.LessThan => value?.CompareTo(first) < 0,
            FieldValidationMethod.GreaterThanOrEqual => value?.CompareTo(first) >= 0,
            FieldValidationMethod.LessThanOrEqual => value?.CompareTo(first) <= 0,
            FieldValidationMethod.Between => Between(),
            FieldValidationMethod.NotBetween => value is not null && !Between(),
            FieldValidationMethod.Contains => answer.Contains(rule.Value ?? string.Empty, StringComparison.OrdinalIgnoreCase),
            FieldValidationMethod.NotContain => !answer.Contains(rule.Value ?? string.Empty, StringComparison.OrdinalIgnoreCase),
            FieldValidationMethod.StartsWith => answer.StartsWith(rule.Value ?? string.Empty, StringComparison.OrdinalIgnoreCase),
            FieldValidationMethod.EndsWith => answer.EndsWith(rule.Value ?? string.Empty, StringComparison.OrdinalIgnoreCase),
            FieldValidationMethod.Email => new EmailAddressAttribute().IsValid(answer),
            FieldValidationMethod.Url => Uri.TryCreate(answer, UriKind.Absolute, out _),
            FieldValidationMethod.MinChars => answer.Length >= count,
            FieldValidationMethod.MaxChars => answer.Length <= count,
            _ => true,
        };
    }
    /// <summary>
    /// Builds one StepFieldCollection for each step that has fields, in step Order. A field names
    /// its step by id; a field with no known step goes to the first step.
    /// </summary>
    private void GroupFieldsBySteps()
    {
        // With no fields nothing is regrouped, so FieldsGrouped and FieldsGroupedBySteps keep
        // their earlier values.
        if (_fields?.Count > 0)
        {
            var steps = _requestType?.Steps?.OrderBy(s => s.Order).ToList() ?? [];
            // Example: with steps of Order 2 and 1, a field whose step id matches neither goes to
            // the Order 1 step, since steps is already sorted. With no steps at all, every key is
            // null.
            StepDynamicModel? StepOf(DynamicFieldBaseViewModel f) => steps.FirstOrDefault(s => s.Id == f.Step?.Id) ?? steps.FirstOrDefault();
            // Sorting by Order first keeps fields in form order inside each group, as GroupBy
            // preserves element order.
            var fields = _fields.OrderBy(f => f.Field.Order).GroupBy(StepOf).ToList();
            // Groups are then put in step Order; a null key sorts before any step.
            FieldsGrouped = new (fields.OrderBy(f => f.Key?.Order)!);
            FieldsGroupedBySteps = new(FieldsGrouped.Select(g => new StepFieldCollection { Step = new(g.Key), Fields = [.. g] }));
        }
    }
    /// <summary>
    /// Reads each chosen file into the response of its field, then adds the other answers.
    /// </summary>
    private async Task<ApplyDynamicRequestModel> CollectFieldValues()
    {
        // RequestTypeId ties the responses to the form loaded in OnLoadedAsync.
        ApplyDynamicRequestModel entity = new ApplyDynamicRequestModel()
        {
            RequestTypeId = RequestType?.Id,
            Responses = []
        };

        foreach (var field in Fields ?? [])
        {
            switch (field)
            {
                // Files are handled apart because their conversion to a media model is awaited; a
                // field with no file adds nothing.
                case FileInputViewModel file when file.Value is not null:
                    entity.Responses.Add(new FieldResponseDynamicModel(file.FieldId)
                    {
                        File = await file.Value.ConvertIntoMediaModelAsync(),
                    });
                    break;
            }
        }

        // Each pass adds the responses of one field kind, so Responses is ordered by kind rather
        // than by form position.
        FillShortAnswers(entity);
        FillParagraphArea(entity);
        FillDate(entity);
        FillOptionCheckbox(entity);
        FillOptionRadio(entity);
        FillDuration(entity);
        FillTime(entity);
        FillDepartment(entity);
        FillEmployees(entity);
        FillCompany(entity);
        FillOptionsDropdown(entity);

        return entity;
    }

    // Commands
    private async Task SubmitAsync()
    {
        SetBusy();
        // Values are collected before validation because the rule checks read the collected
        // responses.
        var entity = await CollectFieldValues();
        // Nothing is sent while a field fails its checks.
        if (await ValidateFields(entity))
        {
            await SendAsync(() => _service.Apply(entity));
            // Answers are cleared only when the send succeeded; otherwise what was entered stays
            // for another try.
            if (IsSuccess)
                ResetFields();
        }
        // Reached after a failed validation too, so the fields can be corrected.
        SetNotBusy();
    }

    private void ResetFields()
    {
        // Each reset also raises PropertyChanged itself, which the setters skip when the value is
        // already null.
        foreach (var field in Fields ?? [])
        {
            switch (field)
            {
                case ShortAnswerViewModel shortAnswer:
                    shortAnswer.Value = null;
                    shortAnswer.NotifyPropertyChanged(nameof(shortAnswer.Value));
                    break;
                case ParagraphAreaViewModel paragraphArea:
                    paragraphArea.Value = null;
                    paragraphArea.NotifyPropertyChanged(nameof(paragraphArea.Value));
                    break;
                case DateViewModel date:
                    date.Value = null;
                    date.NotifyPropertyChanged(nameof(date.Value));
                    break;
                case FileInputViewModel file:
                    file.Value = null;
                    file.NotifyPropertyChanged(nameof(file.Value));
                    break;
                case OptionCheckboxViewModel optionCheckbox:
                    // Options are unticked one by one, so the same option collection stays bound.
                    foreach (var o in optionCheckbox.Options) o.IsSelected = false;
                    optionCheckbox.NotifyPropertyChanged(nameof(optionCheckbox.Options));
                    break;
                case OptionRadioViewModel optionRadio:
                    foreach (var o in optionRadio.Options) o.IsSelected = false;
                    optionRadio.NotifyPropertyChanged(nameof(optionRadio.SelectedOption));
                    break;
                case OptionDropdownViewModel dropDown:
                    dropDown.SelectedOption = null;
                    dropDown.NotifyPropertyChanged(nameof(dropDown.SelectedOption));
                    break;
                case DurationViewModel duration:
                    duration.Value = null;
                    duration.NotifyPropertyChanged(nameof(duration.Value));
                    break;
            }
        }
    }
}
