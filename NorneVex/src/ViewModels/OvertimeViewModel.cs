/*
 * Collects an overtime request and submits it through IEssService, deriving the hours to report
 * from the entered values. While IsFutureDate is false, the total is To minus From. While it is
 * true, the entered FutureDateTotalTime is used instead. The setters of From, To, IsFutureDate and
 * FutureDateTotalTime raise extra change notifications so that bound views re-read the values that
 * depend on them. The submit command validates, runs the busy phase, builds an OvertimeModel with
 * the total cut to whole minutes, calls the service, then notifies and navigates back, with
 * EndWork after the busy phase on every path.
 */
#nullable enable

using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;

using CommunityToolkit.Mvvm.Input;

using System.Windows.Input;


namespace NorneVex.ViewModels;

public class OvertimeViewModel : BaseViewModel
{
    #region Fields

    private readonly IEssService _service;

    /// <summary>
    /// To has an explicit backing field because its setter may store null in place of the incoming
    /// value.
    /// </summary>
    private TimeSpan? _to;
    /// <summary>
    /// TotalTime reads this field directly to choose how the total is computed.
    /// </summary>
    private bool _isFutureDate;

    #endregion

    #region Properties

    #region Commands

    public IAsyncRelayCommand SubmitCommand { get; }

    public bool IsFutureDate
    {
        get => _isFutureDate;
        set
        {
            // SetProperty returns true only when the value actually changed, so TotalTime is
            // re-announced only then.
            if (SetProperty(ref _isFutureDate, value))
                OnPropertyChanged(nameof(TotalTime));
        }
    }

    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    [Display(Name = nameof(AppResources.Date), ResourceType = typeof(AppResources))]
    public DateTimeOffset? Date
    {
        get;
        set => SetProperty(ref field, value);
    }

    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    [Display(Name = nameof(AppResources.From), ResourceType = typeof(AppResources))]
    public TimeSpan? From
    {
        get;
        set
        {
            // Re-announcing To lets views bound to To refresh whenever the start time changes.
            if (SetProperty(ref field, value))
                OnPropertyChanged(nameof(To));
        }
    }

    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    [Display(Name = nameof(AppResources.To), ResourceType = typeof(AppResources))]
    public TimeSpan? To
    {
        get => _to;
        set
        {
            // The incoming value is checked against the current From with a Greater comparison;
            // the validation message returned alongside the result is discarded here.
            var (valid, _) = Validate(value, [
                new TimeSpanComparisonValidation(
                    _ => From,
                    TimeSpanComparison.Greater,
                    AppResources.Validation_TimeSpanGreaterThanFrom
                )
            ]);
            // A value that fails the check is stored as null, so _to never holds a rejected time.
            // TotalTime is re-announced only when the stored value changes.
            if (SetProperty(ref _to, valid ? value : null))
            {

                OnPropertyChanged(nameof(TotalTime));
            }
        }
    }

    public TimeSpan TotalTime
    {
        get
        {
            // A null FutureDateTotalTime yields zero.
            if (_isFutureDate)
                return FutureDateTotalTime ?? TimeSpan.Zero;

            // DateTime.Today is added to both sides and cancels out, so the result is To minus
            // From, with a missing value counted as zero. For example, From 09:00 and To 17:30
            // give 8:30.
            return DateTime.Today +
                   (To ?? TimeSpan.Zero) -
                   (DateTime.Today +
                    (From ?? TimeSpan.Zero));
        }
    }

    /// <summary>
    /// This entered duration is used as the total only while IsFutureDate is true. It has no
    /// Required attribute, so it may stay null.
    /// </summary>
    [Display(Name = nameof(AppResources.Duration), ResourceType = typeof(AppResources))]
    public TimeSpan? FutureDateTotalTime
    {
        get;
        set
        {
            if (SetProperty(ref field, value))
                OnPropertyChanged(nameof(TotalTime));
        }
    }

    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    [Display(Name = nameof(AppResources.Description), ResourceType = typeof(AppResources))]
    public string Description
    {
        get;
        set => SetProperty(ref field, value);
    }

    #endregion

    #endregion

    #region Ctor

    public OvertimeViewModel(
        IEssService service
    ) : base()
    {
        _service = service;

        #region Commands

        // The property is get-only and still null here, so the ??= always assigns the command.
        SubmitCommand ??= AsyncCommand(async () =>
        {
            // Failed validation ends the command before any busy phase or request.
            if (!await ValidateAsync())
                return;

            await StartWorkAsync(
                message: AppResources.FaceCapture_Submitting,
                action: async () => await Task.Delay(1000)
            );

            try
            {
                // TotalHours drops anything below a minute: integer division of the ticks by
                // TicksPerMinute, then multiplying back, turns 8:30:45 into 8:30:00. Date.Value
                // throws on a null Date, and the catch turns that into the general error.
                var addOvertime = new OvertimeModel()
                {
                    Date = Date.Value.DateTime,
                    From = From,
                    To = To,
                    Description = Description,
                    TotalHours = TimeSpan.FromTicks((TotalTime.Ticks / TimeSpan.TicksPerMinute) * TimeSpan.TicksPerMinute)
                };


                // Only a completed call leads on to the success notice and back navigation.
                await _service.RequestOverTime(addOvertime);

                await NotifyAsync(AppResources.OperationSuccess);

                await BackAsync();
            }
            catch (Exception e)
            {

                // Every exception inside the try, including one from the notice or the navigation,
                // shows the general error and skips the remaining steps.
                await NotifyAsync(AppResources.GeneralError);
            }
            finally
            {
                // This closes the busy phase on success and on failure alike.
                EndWork();
            }
        });

        FromSelectedCommand = new RelayCommand(OnFromSelectd);
        DateSelectedCommand = new RelayCommand(OnDateSelected);

        #endregion
    }

    #endregion

    #region Methods

    private void OnFromSelectd()
    {
    }

    private void OnDateSelected()
    {
    }

    public ICommand FromSelectedCommand { get; }
    public ICommand DateSelectedCommand { get; }

    #endregion
}
