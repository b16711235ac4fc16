using System.Collections.ObjectModel;
using NorneVex.Areas.Logs.Models;
using NorneVex.Helpers;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.ViewModels;

/// <summary>
/// Exposes a setter that forwards a log collection to Reuirements.Logs.
/// </summary>
public class LogViewModel : BaseViewModel
{
    private static ObservableCollection<LogModel> _logs;

    /// <summary>
    /// Set-only: the value is stored in Reuirements.Logs, not in _logs.
    /// </summary>
    public static ObservableCollection<LogModel> Logs { set => Reuirements.Logs = value; }
}
