/*
 * Backs a form for requesting an excuse, where the user picks a type, a date, a from/to time
 * range, a description and an optional file, then submits them through IEssService. OnLoaded runs
 * from OnLoadedCommand and again after a successful submit. It fills the type list and fetches the
 * balance, which is stored in minutes in _cachedBalance. Balance is set to that cached figure
 * minus TotalMinutes whenever the date or either time changes, and a date change does not trigger
 * a new fetch. Submit runs the data-annotation validation first and sends nothing while errors are
 * reported.
 */
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Input;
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
    /// <summary>
    /// Server balance in minutes, kept apart so Balance can be recomputed from it after each change
    /// to TotalMinutes without asking the server again.
    /// </summary>
    private double _cachedBalance;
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
            // Only the displayed Balance is recomputed here. The cached balance still comes from
            // the date used at the last load until OnLoaded runs again.
            if (SetProperty(ref _date, value))
            {
                Balance = _cachedBalance - TotalMinutes;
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
            // SetProperty returns false for an unchanged value, so picking the same time again
            // does no recalculation.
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
            // This checks the Required attributes on the properties above. Attachment has none, so
            // validation does not demand a file.
            ValidateAllProperties();
            if (HasErrors)
            {
                return;
            }
            try
            {
                // Only the calendar day of Date is sent, and the times travel separately as From
                // and To.
                var excuse = new ExcuseModel()
                {
                    Description = Description,
                    Date = Date?.Date ?? DateTime.Now.Date,
                    Attachment = await Attachment.ConvertIntoMediaModelAsync(),
                    ExcuseTypeId = SelectedExcuseType.Key,
                    To = To,
                    From = From,
                };
                // The server's answer, such as a refusal beyond the month's balance, is shown.
                await SendAsync(() => _service.RequestExcuse(excuse));
                // After a successful submit, Balance is read again from the server.
                if (IsSuccess)
                    await OnLoaded();
            }
            catch (Exception ex)
            {
                // A file that cannot be read is only logged, not rethrown.
                _logger.LogError(ex.ToString());
            }
        });
        // OnLoaded is shared with the submit path, so loading and reloading follow the same order
        // of types first, then balance.
        OnLoadedCommand = new AsyncRelayCommand(OnLoaded);
        SelectExcuseTypeCommand = new AsyncRelayCommand(OnSelectExcuseType);
        TimeSelectCommand = new AsyncRelayCommand<string>(async x =>
        {
            if (string.IsNullOrEmpty(x))
            {
                return;
            }
            // Any non-empty parameter other than "from" edits To. The picker opens on the current
            // value of the field being edited and uses dark styling when the app theme is dark.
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
            if (res.HasValue)
            {
                Date = res;
            }
        });

    }

    private void OnTimeSelected()
    {
        // TotalMinutes keeps its last value until both ends are set, so the .Value reads in
        // SetTotalMinutes cannot throw.
        if (From.HasValue && To.HasValue)
        {
            SetTotalMinutes();
        }
    }

    private async Task OnSelectExcuseType()
    {
        // The picker hands back the chosen type, or the previous one when it is closed any other
        // way than with Ok.
        SelectedExcuseType = (ExcuseTypeWrapper)await NavService.ShowPicker(ExcuseTypes, SelectedExcuseType);
    }
    private async Task<DateTimeOffset?> DatePickerAsync()
    {
        // With no date chosen yet, the picker opens on today.
        return await WindowHelper.DatePickerAsync(Date ?? DateTimeOffset.Now, Application.Current?.RequestedTheme == ApplicationTheme.Dark);
    }

    private async Task OnLoaded()
    {
        // The types come first: the balance is asked for the chosen type, or else the first one.
        // It is the month's hours left, kept in minutes like TotalMinutes.
        ExcuseTypes ??= new ExcuseTypeCollection(_service);
        await ExcuseTypes.RefreshCommand.ExecuteAsync(null);
        // DateTimeOffset.DateTime drops the offset and keeps the clock time. With no date chosen,
        // the current moment is used.
        var balance = await _service.GetExcuseBalance((SelectedExcuseType ?? ExcuseTypes.FirstOrDefault())?.Key, (Date ?? DateTimeOffset.Now).DateTime);
        // The server figure is multiplied by 60, so 4 becomes 240, the same unit TotalMinutes
        // uses.
        _cachedBalance = balance.Balance * 60;
        Balance = _cachedBalance - TotalMinutes;
    }

    private void SetTotalMinutes()
    {
        // For example, From 09:15 and To 11:45 give a span of 2:30, so TotalMinutes is 150 and
        // Balance falls by 150. Whole days in the span are not counted. A To earlier than From
        // gives a negative count: 10:00 to 09:30 yields -30, which raises Balance.
        var span = To.Value.Subtract(From.Value);
        TotalMinutes = span.Hours * 60 + span.Minutes;
        Balance = _cachedBalance - TotalMinutes;
    }
}
