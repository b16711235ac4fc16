namespace NorneVex.ViewModels;

public class SplashViewModel : BaseViewModel
{
    /// <summary>
    /// Creates the view model with no state of its own beyond BaseViewModel.
    /// </summary>
    public SplashViewModel()
    {
    }
}
