using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;
using NorneVex.Helpers;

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
        /// Setting this makes the decision's first action the active trigger.
        /// </summary>
        public DecisionWrapper Item
        {
            get => field;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                field = value;
                OnPropertyChanged();

                ActiveTrigger = value?.Model.Triggers?.FirstOrDefault();
            }
        }

        /// <summary>
        /// The action the submit takes, one of the decision's triggers (a manager approves or rejects).
        /// </summary>
        public WorkflowTriggerModel ActiveTrigger { get => _activeTrigger; set => SetProperty(ref _activeTrigger, value); }

        public bool IsSubmitting
        {
            get => _isSubmitting;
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
        /// Sends the reviewer's note with the active action; does nothing while no decision is shown.
        /// </summary>
        private readonly IAsyncRelayCommand _submitCommand;

        private async Task SubmitAsync()
        {
            if (Item == null || _activeTrigger == null) return;
            _activeTrigger.Note = Note;
            IsSubmitting = true;
            await ProcessAndDoSafeAsync(async () => Item = new(await _service.Fire(_activeTrigger)));
            IsSubmitting = false;
            // the note modal closes once the action is taken
            if (IsSuccess) NavigationService.CloseModal();
        }
        public IAsyncRelayCommand SubmitCommand { get => _submitCommand; }
        #endregion

        #region Methods

        #region Construct

        public DecisionDetailsViewModel(IDecisionService service)
        {
            _service = service;
            _submitCommand = new AsyncRelayCommand(SubmitAsync);
        }

        #endregion

        #region Class

        /// <summary>
        /// Shows the decision the list opened, as the server has it now.
        /// </summary>
        public override async Task OnLoadedAsync()
        {
            if (NavigationData is DecisionWrapper opened)
            {
                // On failure ErrorMessage tells why and the opened decision stays shown.
                Item = opened;
                await ProcessAndDoSafeAsync(async () => Item = new(await _service.GetById(opened.Model.Id, opened.Model.DecisionType.ToString())));
            }
        }

        #endregion

        #endregion
    }
}
