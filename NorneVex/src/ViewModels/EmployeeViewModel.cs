/*
 * Holds six async commands, each an AsyncRelayCommand from NorneVex.Helpers.Commands that is built
 * once in the constructor around a parameterless task method of this partial class. The view model
 * declares no service or field besides these commands.
 */
using NorneVex.Helpers.Commands;
using NorneVex.Services;

namespace NorneVex.ViewModels
{
	public partial class EmployeeViewModel : BaseViewModel
	{
		public IAsyncRelayCommand GoToRequestsCommand { get; }
		public IAsyncRelayCommand GoToPayslipsCommand { get; }
		public IAsyncRelayCommand GoToLeavesCommand { get; }
		public IAsyncRelayCommand GoToDecisionsCommand { get; }
		public IAsyncRelayCommand GoToViolationsCommand { get; }
		public IAsyncRelayCommand GoToMemoCommand { get; }
		public EmployeeViewModel()
		{
			GoToRequestsCommand = new AsyncRelayCommand(GoToRequestsAsync);
			GoToPayslipsCommand = new AsyncRelayCommand(GoToPayslipsAsync);
			GoToLeavesCommand = new AsyncRelayCommand(GoToLeavesAsync);
			GoToDecisionsCommand = new AsyncRelayCommand(GoToDecisionsAsync);
			GoToViolationsCommand = new AsyncRelayCommand(GoToViolationsAsync);
			GoToMemoCommand = new AsyncRelayCommand(GoToMemosAsync);
			
			}
		
	}
}
