using System.Windows.Input;

namespace Lornetia.MobileApp.Shared.Interfaces;

/// <summary>
/// An item that carries the command a control runs when pressed.
/// </summary>
public interface ICommandViewModel
{
    ICommand Command { get; }
    object CommandParameter { get; }
}
