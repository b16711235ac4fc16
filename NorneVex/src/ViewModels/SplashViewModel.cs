using Lornetia.MobileApp.Core.Interrfaces;

namespace NorneVex.ViewModels;

public class SplashViewModel : BaseViewModel
{
    private readonly ITokenProvider _token;
    private readonly INavigationService _navigation;

    public SplashViewModel(ITokenProvider token, INavigationService navigation)
    {
        _token = token;
        _navigation = navigation;
    }

    /// <summary>
    /// A stored token that is still valid opens the home page; otherwise the sign-in page.
    /// </summary>
    public override async Task OnLoadedAsync()
    {
        await _token.Load();
        await _navigation.NavigateTo(_token.IsValid ? PageUrls.HOME : PageUrls.LOGIN);
    }
}
