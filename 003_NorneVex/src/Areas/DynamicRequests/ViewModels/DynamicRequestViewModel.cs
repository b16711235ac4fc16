using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Common;
using Lornetia.MobileApp.Shared.Extensions;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.UI.Xaml;
using NorneVex.Areas.DynamicRequests.Collections;
using NorneVex.Areas.DynamicRequests.Constants;
using NorneVex.Areas.DynamicRequests.Models;
using NorneVex.Areas.DynamicRequests.ViewModels.Fields;
using NorneVex.Common;
using NorneVex.Controls;
using NorneVex.Managers;
using NorneVex.Services;
using NorneVex.ViewModels;
using NorneVex.ViewModels.Extensions;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Windows.Storage;


namespace NorneVex.Areas.DynamicRequests.ViewModels;

/// <summary>
/// Builds one field view model per configured field of the request type, groups them into steps,
/// and gathers their answers into one model on submit.
/// </summary>
public class DynamicRequestViewModel : BaseViewModel
{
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
            // again rebuilds the fields and adds another shortcut.
            Title = _requestType.Title;
            // The icon lookup starts here so it can run while the fields are built; its result is
            // only awaited inside the shortcut task.
            var iconNameTask = FontAwsome.Instance.GetIconAsync(_requestType.Icon);

            if (_requestType?.Fields is not null)
            {
                SetFields();

                // The shortcut is added on a background task that nobody awaits, so an icon lookup
                // failure never reaches this setter.
                Task.Factory.StartNew(async () =>
                {
                    var iconName = await iconNameTask;
                    Settings.Instance.Get().Shortcuts.Add(new ShortcutItem() { Icon = iconName, Name = _requestType.Title });
                }).Unwrap();
            }
        }
    }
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
    /// <summary>
    /// The submit command wraps SubmitAsync, which marks every field busy until the request
    /// finishes or fails.
    /// </summary>
    public DynamicRequestViewModel(
        IDynamicRequestService service)
    {
        _service = service;
        SubmitCommand = new AsyncRelayCommand(SubmitAsync);
    }

    // Private methods
    private void SetFields()
    {
        // Order is overwritten with the field's position in the array, so grouping later follows
        // the configured array order and not any order sent by the server.
        IsLoadingRequest = true;
        if (_requestType?.Fields is not null)
        {
            Fields = [];
            for (int i = 0; i < _requestType.Fields.Length; i++)
            {
                var field = _requestType.Fields[i];

                field.Order = i;
                // Fields without a dynamic type are skipped, yet they still take up an index, so
                // the Order values can have gaps.
                if (field.FieldDynamicType is null) continue;

                var fieldData = field.Data.TryGetObject<object>();
                DynamicFieldBaseViewModel element = default;
                // The null fallback to ShortAnswer never fires, because null types were skipped
                // above; an unlisted type leaves element null.
                switch (field.FieldDynamicType?.Type ?? DynamicRequestFieldType.ShortAnswer)
                {
                    case DynamicRequestFieldType.ShortAnswer:
                        element = new ShortAnswerViewModel();
                        break;
                    case DynamicRequestFieldType.ParagraphArea:
                        element = new ParagraphAreaViewModel();
                        break;
                    case DynamicRequestFieldType.Date:
                        element = new DateViewModel();
                        break;
                    case DynamicRequestFieldType.OptionCheckbox:
                        var checkbox = new OptionCheckboxViewModel();
                        if(fieldData is List<object> optionCheckbox)
                        {
                            var optionsToAdd = optionCheckbox.Select(o => new SelectOption(o)).ToList();
                            if(optionsToAdd is not null)
                                checkbox.Options = new(optionsToAdd);
                        }

                        // An empty Data string still raises Options changed, so bound lists
                        // refresh even though no options were set.
                        if(string.IsNullOrEmpty(field.Data.ToString())) checkbox.NotifyPropertyChanged(nameof(checkbox.Options));

                        element = checkbox;
                        break;
                    case DynamicRequestFieldType.OptionRadio:
                        var radio = new OptionRadioViewModel();
                        if (fieldData is List<object> optionRadio)
                        {
                            var optionsToAdd = optionRadio.Select(o => new SelectOption(o)).ToList();
                            if (optionsToAdd is not null)
                                radio.Options = new(optionsToAdd);
                        }

                        if (string.IsNullOrEmpty(field.Data.ToString())) radio.NotifyPropertyChanged(nameof(radio.Options));

                        element = radio;
                        break;
                    case DynamicRequestFieldType.YesOrNo:
                        element = new YesOrNoViewModel();
                        break;
                    case DynamicRequestFieldType.AddressMap:
                        element = new AddressMapViewModel();
                        break;
                    case DynamicRequestFieldType.FileInput:
                    case DynamicRequestFieldType.ImageDrop:
                        element = new FileInputViewModel();
                        break;
                    case DynamicRequestFieldType.Duration:
                        element = new DurationViewModel();
                        break;
                    case DynamicRequestFieldType.Time:
                        element = new TimeViewModel();
                        break;
                    case DynamicRequestFieldType.Department:
                        var departmentDropdown = new DropDownViewModel();
                        if (fieldData is List<object> departments)
                        {
                            var optionsToAdd = departments.Select(o => new SelectOption(o)).ToList();
                            if (optionsToAdd is not null)
                                departmentDropdown.Options = new(optionsToAdd);
                        }

                        if (string.IsNullOrEmpty(field.Data.ToString())) departmentDropdown.NotifyPropertyChanged(nameof(departmentDropdown.Options));

                        element = departmentDropdown;
                        break;
                    case DynamicRequestFieldType.EmployeeSelect:
                        var employeeDropdown = new DropDownViewModel();
                        // Workers load asynchronously, so this dropdown is added empty and its
                        // options arrive later from whichever thread the continuation runs on.
                        _service.GetWorkers().ContinueWith((task) =>
                        {
                            if (task.Status == TaskStatus.RanToCompletion)
                            {
                                if(task.Result is object workers && workers is List<object> workersList && (fieldData is List<object> filter))
                                {
                                    // A non-empty filter list keeps only the workers whose "id"
                                    // property appears in it; an empty filter keeps them all.
                                    if (filter.Count > 0) workersList = workersList.Where(w => filter.Contains((w as IToStringExtensionType).GetPropertyValue<string>("id"))).ToList();
                                    var optionsToAdd = workersList.Select(o => new SelectOption(o)).ToList();
                                    if (optionsToAdd is not null)
                                        employeeDropdown.Options = new(optionsToAdd);
                                }

                                if (string.IsNullOrEmpty(field.Data.ToString())) employeeDropdown.NotifyPropertyChanged(nameof(employeeDropdown.Options));
                            }
                        });

                        element = employeeDropdown;
                        break;
                    case DynamicRequestFieldType.Company:
                        var companyDropdown = new DropDownViewModel();
                        if (fieldData is List<object> companies)
                        {
                            var optionsToAdd = companies.Select(o => new SelectOption(o)).ToList();
                            if (optionsToAdd is not null)
                                companyDropdown.Options = new(optionsToAdd);
                        }

                        if (string.IsNullOrEmpty(field.Data.ToString())) companyDropdown.NotifyPropertyChanged(nameof(companyDropdown.Options));

                        element = companyDropdown;
                        break;
                }

                element.Type = field.FieldDynamicType?.Type ?? DynamicRequestFieldType.ShortAnswer;
                element.Label = field.Question;
                element.FieldId = field.Id;
                element.Field = field;

                // For file fields, Data is read as a path or URL string and resolved, and the
                // result is set back on the captured thread.
                if (element is FileInputViewModel file)
                {
                    var fileData = fieldData.TryGetObject<string>();
                    if (!string.IsNullOrEmpty(fileData))
                        LornetiaURL.ResolveImage(fileData)
                                    .ContinueWith(res =>
                                    {
                                        file.Value = res.Result;
                                        NotifyPropertyChanged(nameof(file.Value));
                                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }

                Fields.Add(element);
            }

            GroupFieldsBySteps();
            IsLoadingRequest = false;
        }
    }
    /// <summary>
    /// Gathers every dropdown with a selection, whatever its kind, as an id and label pair.
    /// </summary>
    private void FillOptionsDropdown(ApplyDynamicRequestModel model)
    {
        var dropDowns = Fields?.OfType<DropDownViewModel>().ToList();
        if (dropDowns is not null)
        {
            var options = new List<SelectOption>();
            var items = dropDowns.FindAll(d => d.SelectedOption is not null);
            foreach (var item in items)
            {
                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = item.SelectedOption.Label
                });
            }

            model.OptionDropdownFields = options;
        }
    }
    /// <summary>
    /// Null values are skipped, while empty strings are still sent.
    /// </summary>
    private void FillShortAnswers(ApplyDynamicRequestModel entity)
    {
        var shortAnswers = Fields?.OfType<ShortAnswerViewModel>().ToList();
        if (shortAnswers is not null)
        {
            var options = new List<SelectOption>();
            var items = shortAnswers.FindAll(d => d.Value is not null);
            foreach (var item in items)
            {
                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = item.Value
                });
            }

            entity.ShortAnswers = options;
        }
    }
    private void FillParagraphArea(ApplyDynamicRequestModel entity)
    {
        var paragraphs = Fields?.OfType<ParagraphAreaViewModel>().ToList();
        if (paragraphs is not null)
        {
            var options = new List<SelectOption>();
            var items = paragraphs.FindAll(d => d.Value is not null);
            foreach (var item in items)
            {
                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = item.Value
                });
            }

            entity.ParagraphAreas = options;
        }
    }
    /// <summary>
    /// Label and Raw both hold the DateTimeOffset default ToString, so the text follows the current
    /// culture.
    /// </summary>
    private void FillDate(ApplyDynamicRequestModel entity)
    {
        var dates = Fields?.OfType<DateViewModel>().ToList();
        if (dates is not null)
        {
            var options = new List<SelectOption>();
            var items = dates.FindAll(d => d.Value is not null);
            foreach (var item in items)
            {
                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = item.Value.ToString(),
                    Raw = item.Value.ToString()
                });
            }

            entity.Dates = options;
        }
    }
    /// <summary>
    /// Every checkbox field is sent, even one with nothing ticked, which gives an empty
    /// comma-joined label.
    /// </summary>
    private void FillOptionCheckbox(ApplyDynamicRequestModel entity)
    {
        var optionsCheckboxes = Fields?.OfType<OptionCheckboxViewModel>().ToList();
        if (optionsCheckboxes is not null)
        {
            var options = new List<SelectOption>();
            var items = optionsCheckboxes.FindAll(d => d.Options is not null);
            foreach (var item in items)
            {
                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = string.Join(", ", item.Options.Where(o => o.IsSelected).Select(o => o.Value))
                });
            }

            entity.OptionsCheckboxFields = options;
        }
    }
    private void FillOptionRadio(ApplyDynamicRequestModel entity)
    {
        var optionsRadio = Fields?.OfType<OptionRadioViewModel>().ToList();
        if (optionsRadio is not null)
        {
            var options = new List<SelectOption>();
            var items = optionsRadio.FindAll(d => d.SelectedOption is not null);
            foreach (var item in items)
            {
                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = item.SelectedOption.Value
                });
            }

            entity.OptionsRadioFields = options;
        }
    }
    /// <summary>
    /// Example: 1 day 2 h 3 min 4 s gives the label "1d 2h 3m 4s", and Raw holds the tick count,
    /// 937840000000.
    /// </summary>
    private void FillDuration(ApplyDynamicRequestModel entity)
    {
        var durations = Fields?.OfType<DurationViewModel>().ToList();
        if (durations is not null)
        {
            var options = new List<SelectOption>();
            var items = durations.FindAll(d => d.Value is not null);
            foreach (var item in items)
            {

                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = $"{item.Value.Value.Days}d {item.Value.Value.Hours}h {item.Value.Value.Minutes}m {item.Value.Value.Seconds}s",
                    Raw = $"{item.Value.Value.Ticks}"
                });
            }

            entity.Durations = options;
        }
    }
    private void FillTime(ApplyDynamicRequestModel entity)
    {
        var times = Fields?.OfType<TimeViewModel>().ToList();
        if (times is not null)
        {
            var options = new List<SelectOption>();
            var items = times.FindAll(d => d.Value is not null);
            foreach (var item in items)
            {

                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = $"{item.Value.Value}"
                });
            }

            entity.Times = options;
        }
    }
    /// <summary>
    /// The three dropdown fillers share one list of DropDownViewModel and split it by the constant
    /// that the field type maps to.
    /// </summary>
    private void FillDepartment(ApplyDynamicRequestModel entity)
    {
        var dates = Fields?.OfType<DropDownViewModel>().ToList();
        if (dates is not null)
        {
            var options = new List<SelectOption>();
            var items = dates.FindAll(d => d.SelectedOption is not null && LornetiaConstants.GetFieldType(d.Type) == LornetiaConstants.DEPARTMENT_ITEM);
            foreach (var item in items)
            {
                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = item.SelectedOption.Label
                });
            }

            entity.Departments = options;
        }
    }
    private void FillEmployees(ApplyDynamicRequestModel entity)
    {
        var employees = Fields?.OfType<DropDownViewModel>().ToList();
        if (employees is not null)
        {
            var options = new List<SelectOption>();
            var items = employees.FindAll(d => d.SelectedOption is not null && LornetiaConstants.GetFieldType(d.Type) == LornetiaConstants.WORKER);
            foreach (var item in items)
            {
                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = item.SelectedOption.Label
                });
            }

            entity.Employees = options;
        }
    }
    private void FillCompany(ApplyDynamicRequestModel entity)
    {
        var companies = Fields?.OfType<DropDownViewModel>().ToList();
        if (companies is not null)
        {
            var options = new List<SelectOption>();
            var items = companies.FindAll(d => d.SelectedOption is not null && LornetiaConstants.GetFieldType(d.Type) == LornetiaConstants.COMPANY_ITEM);
            foreach (var item in items)
            {
                options.Add(new SelectOption()
                {
                    Id = item.FieldId,
                    Label = item.SelectedOption.Label
                });
            }

            entity.Companies = options;
        }
    }
    /// <summary>
    /// The busy flag is set on each field as well as the screen, so inputs lock during submit.
    /// </summary>
    private void SetBusy()
    {
        Fields?.ForEach(f => f.IsBusy = true);
        IsBusy = true;
    }
    private void SetNotBusy()
    {
        Fields?.ForEach(f => f.IsBusy = false);
        IsBusy = false;
    }
    /// <summary>
    /// The success or error dialog is shown on a background task after the progress dialog hides;
    /// the returns only leave this method.
    /// </summary>
    private void ValidateFields()
    {
        if(IsValid(out var validationResults))
        {
            if(validationResults.HasAny())
            {
                var totalResults = validationResults.Count();
                var message = validationResults.FirstOrDefault().ErrorMessage;
                
                if(totalResults > 1)
                {
                    Task.Factory.StartNew(async () =>
                    {
                        await ProgressDialogService.Instance.HideAsync();
                        ErrorWindowService.DisplayMessage($"{message} 1/{totalResults}", $"{LornetiaConstants.ERROR_OCCURED_MESSAGE} - {LornetiaConstants.REQUESTS_TITLE}");
                    });
                }
                else
                {
                    Task.Factory.StartNew(async () =>
                    {
                        await ProgressDialogService.Instance.HideAsync();
                        ErrorWindowService.DisplayMessage(message, $"{LornetiaConstants.ERROR_OCCURED_MESSAGE} - {LornetiaConstants.REQUESTS_TITLE}");
                    });
                }
                return;
            }
        }
        else
        {
            Task.Factory.StartNew(async () =>
            {
                await ProgressDialogService.Instance.HideAsync();
                ErrorWindowService.DisplayMessage(LornetiaConstants.ERROR_INCORRECT_MESSAGE, $"{LornetiaConstants.ERROR_OCCURED_MESSAGE} - {LornetiaConstants.REQUESTS_TITLE}");
            });
            return;
        }
    }
    /// <summary>
    /// Builds one StepFieldCollection for each configured step plus one more, at indexes 0 to
    /// Steps.Length, and fills each one from the group whose step Order matches.
    /// </summary>
    private void GroupFieldsBySteps()
    {
        if (_fields?.Count > 0)
        {
            var fields = _fields.OrderBy(f => f.Field.Order).GroupBy(f => f.Step).ToList();
            FieldsGrouped = new (fields.OrderBy(f => f.Key?.Order));
            List<StepFieldCollection> list = [];
            // Reports whether any group exists at or after the given step order; an order of zero
            // or below, or null, counts as none.
            bool HasFields(int? order)
            {
                bool result = false;
                if(order > 0)
                {
                    var items = FieldsGrouped.SkipWhile((g, i) => g.Key.Order < order).ToList();
                    result = items.Any(g => g.Any());
                }

                return result;
            }

            // Falls back to the step of the first grouped field when no configured step has this
            // order.
            StepDynamicModel? GetItem(int? index)
            {
                var item = (_requestType?.Steps.FirstOrDefault(s => s.Order == index)!);
                if(item is null) item = FieldsGrouped.FirstOrDefault().FirstOrDefault().Step as StepDynamicModel;
                return item;
            }

            // Sets and group steps by fields
            for (int i = 0; i < (_requestType?.Steps.Length + 1 ?? 1); i++)
            {
                var item = GetItem(i);
                list.Add(new(item));
                // The step at index i holds the group whose key Order equals i, so step orders are
                // assumed to run from 0 without gaps.
                var group = FieldsGrouped.FirstOrDefault(g => g.Key.Order == i);
                if (group is not null)
                {
                    list[i].StepFields = [.. group];
                }
            }

            // Gather all empty, no ordered fields
            if (HasFields(_requestType?.Steps.LastOrDefault()!.Order)) list.First().StepFields = [.. (FieldsGrouped.SkipWhile((g, i) => g.Key.Order < _requestType?.Steps.LastOrDefault()!.Order).ToList().First())];

            FieldsGroupedBySteps = new(list);
        }
    }
    /// <summary>
    /// Uploads each file field one at a time, and each response overwrites entity.Files, so only
    /// the files from the last upload are kept.
    /// </summary>
    private async Task<ApplyDynamicRequestModel> CollectFieldValues()
    {
        ApplyDynamicRequestModel entity = new ApplyDynamicRequestModel()
        {
            RequestTypeId = RequestType.Id
        };

        foreach (var field in Fields)
        {
            switch (field)
            {
                case FileInputViewModel file:
                    var response = await _service.ApplyFiles(new ApplyDynamicRequestFilesModel()
                    {
                        RequestId = RequestType.Id,
                        Files = new[] { file.Value },
                    });

                    entity.Files = [.. response.Files];
                    break;
            }
        }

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

        return entity;
    }

    // Commands
    private async Task SubmitAsync()
    {
        SetBusy();
        await ProgressDialogService.Instance.ShowAsync(LornetiaConstants.CHECKING_FIELDS);
        // Validation shows its messages but does not stop submission, because the method returns
        // nothing that is checked here.
        ValidateFields();

        await ProgressDialogService.Instance.ShowAsync(LornetiaConstants.APPLYING_REQUEST, LornetiaConstants.PLEASE_WAIT_MESSAGE);
        // File uploads happen inside CollectFieldValues before the request itself is sent.
        var response = await _service.ApplyRequest(await CollectFieldValues());
        if(response?.Data is not null)
        {
            Task.Factory.StartNew(async () =>
            {
                await ProgressDialogService.Instance.ShowAsync(LornetiaConstants.APPLIED_REQUEST, LornetiaConstants.SUCCESSFULLY_MESSAGE);
                // The success message stays up for two seconds before the fields reset and the
                // screen navigates back.
                await Task.Delay(2000);
                ResetFields();
                await ProgressDialogService.Instance.HideAsync();
                await Shell.Current.GoBackAsync();
                SetNotBusy();
            });
        }
        else
        {
            Task.Factory.StartNew(async () =>
            {
                ErrorWindowService.DisplayMessage(response?.Message, $"{LornetiaConstants.ERROR_OCCURED_MESSAGE} - {LornetiaConstants.REQUESTS_TITLE}");
                await ProgressDialogService.Instance.HideAsync();
                SetNotBusy();
            });
        }
    }

    /// <summary>
    /// Clears each kind of answer and raises a change for it; time fields are not cleared.
    /// </summary>
    private async Task ResetFields()
    {
        foreach (var field in Fields)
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
                    optionCheckbox.Options.ForEach(o => o.IsSelected = false);
                    optionCheckbox.NotifyPropertyChanged(nameof(optionCheckbox.Options));
                    break;
                case OptionRadioViewModel optionRadio:
                    optionRadio.SelectedOption = null;
                    optionRadio.NotifyPropertyChanged(nameof(optionRadio.SelectedOption));
                    break;
                case DropDownViewModel dropDown:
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
