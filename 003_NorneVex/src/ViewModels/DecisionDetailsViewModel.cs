using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Constants;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels
{
    /// <summary>
    /// Shows one workflow approval request and submits the reviewer's decision with notes.
    /// </summary>
    public class DecisionDetailsViewModel : BaseViewModel
    {
        #region Vars

        private readonly IDecisionService _service;

        private bool _isSubmitting;

        private WorkflowTriggerModel _activeTrigger;
        private string _note;

        #endregion

        #region Property

        [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
        public string Note
        {
            get => _note;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _note = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting this also copies the active trigger and notes from the model, so the model and
        /// its trigger must be non-null.
        /// </summary>
        public DecisionWrapper Item
        {
            get => field;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                field = value;
                OnPropertyChanged();

                _activeTrigger = value.Model!.ActiveTrigger!;
                Note = value.Model!.TriggerNotes!;
            }
        }

        public bool IsSubmitting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isSubmitting = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Static-style lambda: it gets the view model through the command parameter and does
        /// nothing unless that parameter is this type with an Item set.
        /// </summary>
        private readonly IAsyncRelayCommand _submitCommand = new AsyncRelayCommand(async (o, arg) =>
        {
            if (o == null) return;
            if (o is not DecisionDetailsViewModel vm) return;
            if (vm.Item == null) return;
            await vm._deviceService.WaitingAsync();

            DecisionModel model = new()
            {
                Id = vm.Item!.Model!.Id,
                Trigger = vm._activeTrigger,
                Notes = vm.Note,
            };
            // The submit runs with no cancellation token; the mail composer opens only after
            // SubmitAsync succeeds.
            await vm.ExceptionService.ResultFromExceptionAsync(vm._service, default,
                async () =>
                {
                    await vm._service.SubmitAsync(model);
                    await vm._deviceService.EmailComposeAsync(to: ["approver.one@company.example", "approver.two@company.example"]);
                },
                e =>
                {
                    // Not awaited; the toast is fire-and-forget.
                    vm._deviceService.ToastAsync($"{e.Message}");
                });
        });
        public IAsyncRelayCommand SubmitCommand { get => _submitCommand; }
        #endregion

        #region Methods

        #region Construct

        public DecisionDetailsViewModel(IDecisionService service)
        {
            _service = service;
        }

        #endregion

        #region Class

        /// <summary>
        /// Expects a serialized transfer model with a "WorkflowApprovalId" entry; a missing key
        /// throws.
        /// </summary>
        public async Task UserInteractionAsync()
        {
            if (Arg != null)
            {
                var jsonArg = Arg as string;
                var dataTransfer = jsonArg!.Deserialize<DataTransferModel>()!;

                var item = dataTransfer.Filled["WorkflowApprovalId"];

                // On failure it alerts and falls back to an empty model, which the Item setter
                // then reads. That setter needs the empty model's trigger to be present.
                DecisionModel model = await ExceptionService.ResultFromExceptionAsync(_service,
                    async () => await _service.GetAsync(id: item),
                    e =>
                    {
                        e.AlertAsync();
                        return new();
                    });

                Item = new(model);
            }

            await DelayerAsync();
        }

        #endregion

        #endregion
    }
}
