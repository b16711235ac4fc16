using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Wrappers;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml;
using Windows.Storage;
using Windows.Storage.Pickers;

namespace NorneVex.ViewModels;

public class ExcuseViewModel : BaseViewModel
{
    private readonly IEssService _service;
    private TimeSpan? _from;
    private TimeSpan? _to;
    private DateTimeOffset? _date;
    private int _totalMinutes;
    private double _balance;
    public IAsyncRelayCommand SubmitCommand { get; }
    public ExcuseTypeCollection ExcuseTypes
    {
        get; set
          {
              SetProperty(ref field, value);
          }
    }
    public double Balance
    {
        get
        {
            return _balance;
        }
        set
        {
            SetProperty(ref _balance, value);
        }
    }
    public int TotalMinutes
    {
        get
        {
            return _totalMinutes;
        }
        set
        {
            SetProperty(ref _totalMinutes, value);
        }
    }
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.ExcuseType), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    public ExcuseTypeWrapper SelectedExcuseType
    {
        get => field;
        set => SetProperty(ref field, value);
    }
    [Display(Name = nameof(AppResources.Date), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public DateTimeOffset? Date
    {
        get
        {
            return _date;
        }
        set
        {
            // SetProperty returns true only on an actual change. Re-picking the same date
            // therefore skips the balance refresh.
            if (SetProperty(ref _date, value))
            {
                // This uses the TotalMinutes already computed from From and To, so a date picked
                // after the times keeps the deduction.
                Balance = _service.ExcuseCachedBalance - TotalMinutes;
            }
        }
    }
    [Display(Name = nameof(AppResources.From), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public TimeSpan? From
    {
        get
        {
            return _from;
        }
        set
        {
            if (SetProperty(ref _from, value))
            {
                OnTimeSelected();
            }
        }
    }
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.To), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    public TimeSpan? To
    {
        get
        {
            return _to;
        }
        set
        {
            if (SetProperty(ref _to, value))
            {
                OnTimeSelected();
            }
        }
    }
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.Description), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    public string Description

    {
        get; set => SetProperty(ref field, value);
    }
    [Display(Name = nameof(AppResources.Attachment), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    public StorageFile Attachment
    {
        get; set => SetProperty(ref field, value);
    }

    public ICommand SelectExcuseTypeCommand { get; }

    public ICommand TimeSelectCommand { get; }

    public ICommand DateSelectCommand { get; }
    private ILogger _logger;

    public ExcuseViewModel(IEssService service, ILogger<ExcuseViewModel> logger)
    {
        _service = service;
        _logger = logger;
        SubmitCommand = new AsyncRelayCommand(async () =>
        {
            // Validation runs before anything is built. Any failing Required field stops the
            // submit with no request sent.
            WindowHelper.ValidateModelObjRecursive(this);
            if (HasErrors)
            {
                return;
            }
            try
            {
                var excuse = new ExcuseModel()
                {
                    Description = Description,
                    DateTime = Date?.Date ?? DateTime.Now.Date,
                    Attachment = Attachment == null ? null : new() { FileName = Attachment.Name, File = await Attachment.ToBase64StringAsync() },
                    Type = new Lornetia.MobileApp.Shared.Models.ExcuseType() { Key = SelectedExcuseType.Key },
                    EndTime = To.ToString(),
                    StartTime = From.ToString(),
                    TotalMinutes = TotalMinutes.ToString(),
                    User = new()
                    {
                        Number = (await _service.GetCachedLoggedInUserAsync()).Number
                    }
                };
                // A failed result throws here. It lands in the catch below, so Balance and Message
                // keep their previous values.
                var res = await _service.AddExcuseReqeustAsync(excuse).ExecuteAsync().GetInfoOrThrow();
                // After a successful submit, Balance takes the figure returned by the service.
                Balance = res.Balance;
                Message = res.Message;

                Console.WriteLine(Message);
                Notify?.Invoke(Message);
            }
            catch (Exception ex)
            {
                // Failures are only logged, not rethrown. The command completes and the user sees
                // no Notify message.
                _logger.LogError(ex.ToString());
            }
        });
        OnLoadedCommand = new AsyncRelayCommand(OnLoaded);
        SelectExcuseTypeCommand = new AsyncRelayCommand(OnSelectExcuseType);
        TimeSelectCommand = new AsyncRelayCommand<string>(async x =>
        {
            // A null or empty parameter opens no picker.
            if (string.IsNullOrEmpty(x))
            {
                return;
            }
            // The parameter "from" edits From. Any other non-empty value edits To, and the picker
            // starts at that field's current value.
            var time = await WindowHelper.TimePickerAsync(x == "from" ? From : To, Application.Current?.RequestedTheme == ApplicationTheme.Dark);
            if (x == "from")
            {
                From = time;
            }
            else
            {
                To = time;
            }
        });
        DateSelectCommand = new AsyncRelayCommand(async () =>
        {
            var res = await DatePickerAsync();
            // A cancelled date picker returns null, which leaves Date as it was.
            if (res.HasValue)
            {
                Date = res;
            }
        });

    }

    private void OnTimeSelected()
    {
        // Minutes are computed only once both ends are set. Picking the first time alone leaves
        // TotalMinutes and Balance unchanged.
        if (From.HasValue && To.HasValue)
        {
            SetTotalMinutes();
        }
    }

    private async Task OnSelectExcuseType()
    {
        var pd = ContentDialogWindow.GetParentDialog(this);
        var res = await pd.ShowContentDialog(new ExcuseTypesSelectorDialogControl(_service)
        {
            Data = ExcuseTypes,
            SelectedItem = SelectedExcuseType,
        }, closeText: AppResources.Close);
        // The selection changes only when the dialog closes with Ok and an item is chosen. Closing
        // the dialog any other way keeps the previous type.
        if (res != null && res.Result.Type == ButtonEvent.Ok && res.DialogContent is ExcuseTypesSelectorDialogControl c && c.SelectedItem != null)
        {
            SelectedExcuseType = c.SelectedItem;
        }
    }
    private async Task<DateTimeOffset?> DatePickerAsync()
    {
        return await WindowHelper.DatePickerAsync(Date ?? DateTimeOffset.Now, Application.Current?.RequestedTheme == ApplicationTheme.Dark);
    }

    private async Task OnLoaded()
    {
        // Balance and types are fetched in parallel. Reading .Result below is non-blocking because
        // WhenAll has already awaited both, and a failure in either throws from WhenAll.
        var balance = Task.Run(async () => await _service.GetExcuseCachedBalance().ExecuteAsync().GetResultOrThrow());
        var typesTask = Task.Run(async () => await _service.GetExcuseTypesCachedListAsync().ExecuteAsync().GetResultOrThrow());
        await Task.WhenAll(balance, typesTask);
        Balance = balance.Result.Balance;
        var types = typesTask.Result;
        // A null type list leaves ExcuseTypes as it was rather than clearing it.
        if (types != null)
        {
            ExcuseTypes = new ExcuseTypeCollection(types.Select(x => new ExcuseTypeWrapper(x)));
        }
    }

    private void SetTotalMinutes()
    {
        // The span is folded into minutes from its Hours and Minutes parts; for example From 09:30
        // and To 11:15 give 1:45, so TotalMinutes is 105.
        var span = To.Value.Subtract(From.Value);
        TotalMinutes = span.Hours * 60 + span.Minutes;
        // Balance is always recomputed from the cached balance, never from the current Balance, so
        // repeated time changes do not subtract twice. With a cached 240 and 105 minutes it shows
        // 135.
        Balance = _service.ExcuseCachedBalance - TotalMinutes;
    }
}
