using System.Collections.ObjectModel;
using NorneVex.Areas.Logs;
using NorneVex.Areas.Logs.Models;
using NorneVex.Helpers;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.ViewModels;

/// <summary>
/// Shows what the app logged, as it stood when the page opened.
/// </summary>
public class LogViewModel : BaseViewModel
{
    public ObservableCollection<LogModel> Logs { get; } = new(LogsManager.Instance.Logs);
}
