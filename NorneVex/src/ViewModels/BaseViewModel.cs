    using NorneVex.Services;
    using Lornetia.MobileApp.Core;
using NorneVex.Interfaces;
namespace NorneVex.ViewModels;

using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
    using NorneVex.Controls;
    using NorneVex.Helpers;
    using Lornetia.MobileApp.Shared.Resx;


    

    public partial class BaseViewModel : BindableObjectBase
    {
        private bool _isBusy;
        private string _busyMessage;
        private string? _errorMessage;
        private readonly Dictionary<string, string> _errors = new();
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;
        private ValidationContext _validationContext;
        protected Lazy<INavigationService> _navService;
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                // OnBusyChanged runs only when SetValue reports an actual change, so assigning the
                // same busy value twice does not fire it again.
                if (SetValue(ref _isBusy, value)) OnBusyChanged();
            }
        }
    UserManager user;
    public UserManager User
    {
        get => user;
        protected set
        {
            user = value;
            OnPropertyChanged(nameof(User));
        }
    }
    public INavigationService NavService
    {
        get
        {
            // The Lazy wrapper is built on first access and resolves the service only when Value
            // is read, so the lookup happens at most once per instance.
            if (_navService == null)
            {
                _navService = new Lazy<INavigationService>(() =>
                {
                    return App.GetService<INavigationService>();
                });
            }
            return _navService.Value;
        }
    }
    public BaseViewModel()
        {
            // User has no setter call before this line, so the null-conditional keeps construction
            // from throwing and the reload task is not awaited.
            _ = User?.ReloadAsync();
        }
        public virtual void Validate()
        {
            ValidateObject();
        }

        public INavigationService NavigationService => NavService;

        protected IMessenger Messenger => WeakReferenceMessenger.Default;

        public string BusyMessage
        {
            get => _busyMessage;
            set => SetProperty(ref _busyMessage, value);
        }

        /// <summary>
        /// The first validation error or the message of the last failed ProcessAndDoSafeAsync.
        /// </summary>
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if (SetProperty(ref _errorMessage, value)) OnPropertyChanged(nameof(HasErrorMessage));
            }
        }

        public bool HasErrorMessage => !string.IsNullOrEmpty(ErrorMessage);

        public bool IsValid => _errors.Count == 0 && _isValid;

        /// <summary>
        /// Whether the last ProcessAndDoSafeAsync ran to its end without an exception.
        /// </summary>
        public bool IsSuccess { get; private set; }

        public System.Windows.Input.ICommand DismissErrorCommand => new RelayCommand(() => ErrorMessage = null);

        /// <summary>
        /// Runs the action on the UI thread of the view model's creation (at once when it has none).
        /// </summary>
        protected void Dispatch(Action action)
        {
            if (_uiContext is null) action();
            else _uiContext.Post(_ => action(), null);
        }

        protected virtual void OnBusyChanged()
        {
        }

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "") => OnPropertyChanged(propertyName);

        /// <summary>
        /// The data the page showing this view model was navigated to with.
        /// </summary>
        public object NavigationData { get; set; }

        /// <summary>
        /// Called once the page showing this view model has loaded.
        /// </summary>
        public virtual Task OnLoadedAsync() => OnLoadedCommand?.ExecuteAsync(null) ?? Task.CompletedTask;

        public IAsyncRelayCommand OnLoadedCommand { get; protected set; }

        /// <summary>
        /// Like SetProperty; with validate true the property's validation attributes are checked too.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, bool validate, [CallerMemberName] string propertyName = "")
        {
            var changed = SetProperty(ref field, value, propertyName);
            if (validate) ValidateProperty(value, propertyName);
            return changed;
        }

        /// <summary>
        /// Checks every property with validation attributes; IsValid and ErrorMessage tell the result.
        /// </summary>
        protected void ValidateModel()
        {
            Validate();
            ErrorMessage = _errors.Values.FirstOrDefault();
        }

        private void ValidateObject()
        {
            _errors.Clear();
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(this, _validationContext ??= new ValidationContext(this), results, true);
            // the validator does not see a property whose getter is not public: its rules are checked here
            foreach (var property in GetType().GetProperties().Where(p => p.GetMethod is { IsPublic: false }))
                TryValidate(property.GetValue(this), property.Name, results);
            foreach (var result in results)
                foreach (var member in result.MemberNames)
                    _errors.TryAdd(member, result.ErrorMessage);
            OnPropertyChanged(nameof(IsValid));
        }

        protected void ValidateProperty(object value, [CallerArgumentExpression(nameof(value))] string propertyName = "")
        {
            var results = new List<ValidationResult>();
            if (TryValidate(value, propertyName, results))
                _errors.Remove(propertyName);
            else
                _errors[propertyName] = results[0].ErrorMessage;
            OnPropertyChanged(nameof(IsValid));
        }

        /// <summary>
        /// Checks the value against the named property's rules, whatever its getter's access.
        /// </summary>
        private bool TryValidate(object value, string propertyName, List<ValidationResult> results) =>
            Validator.TryValidateValue(value, new ValidationContext(this) { MemberName = propertyName }, results, GetType().GetProperty(propertyName).GetCustomAttributes<ValidationAttribute>());

        /// <summary>
        /// Runs the action while busy; an exception becomes ErrorMessage and leaves IsSuccess false.
        /// </summary>
        protected async Task ProcessAndDoSafeAsync(Func<Task> action)
        {
            IsSuccess = false;
            ErrorMessage = null;
            IsBusy = true;
            try
            {
                await action();
                IsSuccess = true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Like ProcessAndDoSafeAsync; answers the action's result (default when it failed).
        /// </summary>
        protected async Task<T> ProcessAndDoSafeAsync<T>(Func<Task<T>> action)
        {
            T result = default;
            await ProcessAndDoSafeAsync(async () => { result = await action(); });
            return result;
        }

        /// <summary>
        /// Shows why an action failed: the exception's message becomes ErrorMessage.
        /// </summary>
        protected Task HandleException(Exception ex)
        {
            ErrorMessage = ex.Message;
            return NotifyAsync(ErrorMessage);
        }

        protected Task ProcessAndDoSafeAsync(Action action) => ProcessAndDoSafeAsync(() => { action(); return Task.CompletedTask; });

        public bool HasErrors => !IsValid;

        /// <summary>
        /// Checks every property with validation attributes, whatever Validate is overridden to do.
        /// </summary>
        protected void ValidateAllProperties()
        {
            ValidateObject();
            ErrorMessage = FirstError();
        }

        /// <summary>
        /// The first failing field's display name with its message, such as "Notes: Field is required".
        /// </summary>
        private string FirstError() => _errors.Select(e =>
            $"{GetType().GetProperty(e.Key)?.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? e.Key}: {e.Value}").FirstOrDefault();

        protected void ResetErrors()
        {
            _errors.Clear();
            ErrorMessage = null;
            OnPropertyChanged(nameof(IsValid));
        }

        /// <summary>
        /// Like SetProperty; a property set with a validation group (such as "Validation") is checked
        /// against its attributes too.
        /// </summary>
        protected bool Set<T>(ref T field, T value, string validationGroup = null, [CallerMemberName] string propertyName = "") =>
            SetProperty(ref field, value, validationGroup != null, propertyName);

        /// <summary>
        /// Shows the first failing field with its message (ErrorMessage).
        /// </summary>
        protected void ValidationsVisible() => ErrorMessage = FirstError();

        /// <summary>
        /// False while a form's own Validate found it invalid, even by a rule that names no field (IsValid).
        /// </summary>
        protected bool _isValid = true;

        protected void Clear() => ResetErrors();

        /// <summary>
        /// Marks the property as failing with the message, alongside the annotated rules' errors.
        /// </summary>
        protected void AddError(string message, string propertyName)
        {
            _errors[propertyName] = message;
            OnPropertyChanged(nameof(IsValid));
        }

        /// <summary>
        /// The checks a form makes beyond its attributes, once every attribute passes; none by default.
        /// </summary>
        protected virtual void ValidateProperties()
        {
        }

        /// <summary>
        /// Checks the value against the rules; the first failing rule's message becomes ErrorMessage.
        /// </summary>
        protected (bool, string) Validate(TimeSpan? value, TimeSpanComparisonValidation[] validations)
        {
            var failed = validations.FirstOrDefault(v => !v.IsValid(value));
            ErrorMessage = failed?.Message;
            return (failed is null, failed?.Message);
        }

        protected Task<bool> ValidateAsync()
        {
            Validate();
            ErrorMessage = FirstError();
            return Task.FromResult(IsValid);
        }

        protected Task SetPropertyAndNotifyOnCompletion<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            SetProperty(ref field, value, propertyName);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Like SetProperty; onChanged runs after a change.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, Action onChanged, [CallerMemberName] string propertyName = "")
        {
            if (!SetProperty(ref field, value, propertyName)) return false;
            onChanged();
            return true;
        }

        /// <summary>
        /// Like SetProperty for a value kept elsewhere: callback stores the new value when it differs.
        /// </summary>
        protected bool SetProperty<T>(T oldValue, T newValue, Action<T> callback, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(oldValue, newValue)) return false;
            callback(newValue);
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void ClearErrors() => ResetErrors();

        protected IAsyncRelayCommand AsyncCommand(Func<Task> execute) => new AsyncRelayCommand(execute);

        protected IAsyncRelayCommand<T> AsyncCommand<T>(Func<T, Task> execute) => new AsyncRelayCommand<T>(execute);

        /// <summary>
        /// A form's submit command: the annotated properties and Validate are checked, then the form is
        /// sent (SendAsync); a message thrown while sending is shown.
        /// </summary>
        protected Helpers.Commands.IAsyncRelayCommand CreateAsyncCommnad(Func<Task> execute, Func<bool> canExecute) =>
            new Helpers.Commands.AsyncRelayCommand(async () => { ValidateAllProperties(); if (await ValidateAsync()) await SendAsync(execute); }, canExecute);

        /// <summary>
        /// Refills the list held by the named property (whatever its getter's access) with the items
        /// matching the text.
        /// </summary>
        protected Task LoadDataAsync(string text, string collection)
        {
            dynamic items = GetType().GetProperty(collection)!.GetValue(this);
            items.SearchString = text;
            return items.RefreshCommand.ExecuteAsync(null);
        }

        protected Helpers.Commands.IAsyncRelayCommand<string> CreateSearchCommand(Func<string, Task> search) => new Helpers.Commands.AsyncRelayCommand<string>(search);

        protected void SetErrors(string message, string propertyName) => AddError(message, propertyName);

        /// <summary>
        /// Shows the busy state with its message while the action runs; EndWork ends it.
        /// </summary>
        protected async Task StartWorkAsync(string message, Func<Task> action)
        {
            BusyMessage = message;
            IsBusy = true;
            await action();
        }

        protected Task StartWorkAsync(string message, Action action) => StartWorkAsync(message, () => Task.Run(action));

        protected void EndWork() => IsBusy = false;

        protected Task NotifyAsync(string message) => NavService.ShowAlert(message, AlertType.Brand);

        /// <summary>
        /// Shows why a request failed: the ErrorMessage its ProcessAndDoSafeAsync left (the failed reply holds nothing more).
        /// </summary>
        protected Task SetErrorsAsync(object failedReply) => NotifyAsync(ErrorMessage);

        /// <summary>
        /// Shows why a service refused: its answer's message, or else the ErrorMessage left before (a
        /// refused upload's).
        /// </summary>
        protected Task SetErrorsAsync<T>(Lornetia.MobileApp.Shared.Models.ServiceResponse<T> failed)
        {
            ErrorMessage = failed.Message ?? ErrorMessage;
            return NotifyAsync(ErrorMessage);
        }

        protected Task BackAsync() => NavService.GoBack();

        /// <summary>
        /// Sends a validated form: the outcome is shown, and a sent form closes.
        /// </summary>
        protected async Task SendAsync(Func<Task> send)
        {
            await ProcessAndDoSafeAsync(send);
            await NotifyAsync(IsSuccess ? AppResources.OperationSuccess : ErrorMessage);
            if (IsSuccess) await BackAsync();
        }

    
}
