namespace NorneVex.ViewModels;

using System.ComponentModel.DataAnnotations;
    using NorneVex.Services;
    using Lornetia.MobileApp.Core;
    using NorneVex.Helpers;
using NorneVex.Interfaces;


    

    public partial class BaseViewModel : BindableObjectBase
    {
        private bool _isBusy;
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
        private set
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
                    return Uno.Extensions.DependencyInjection.GetService<INavigationService>();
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

    
}
