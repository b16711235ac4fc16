/*
 * Adds nothing to the base view model: no state, no commands.
 */
namespace NorneVex.ViewModels;

public class ControlsViewModel : BaseViewModel
{
    public ControlsViewModel() {}
}
