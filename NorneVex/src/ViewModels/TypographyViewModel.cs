/*
 * Adds nothing to the base view model: no state, no commands.
 */
namespace NorneVex.ViewModels;

public class TypographyViewModel : BaseViewModel
{
    public TypographyViewModel() {}
}
