/*
 * Shows one month of the employee's shifts. On load it runs the base RefreshCommand. The LoadItems
 * override builds a new EmployeeWorkshiftCollection for SelectedMonth and runs that collection's
 * own refresh. Changing the month only takes effect on the next load.
 */
using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;

namespace NorneVex.ViewModels
{
    public class EmployeeWorkshiftViewModel : ListBaseViewModel
    {
        #region Vars

        private readonly ITokenProvider _tokenProvider;
        private readonly IAttendanceService _service;
        /// <summary>
        /// Starts at the current date. Setting it raises a change but loads nothing; LoadItems
        /// reads it later.
        /// </summary>
        private DateTime _selectedMonth = DateTime.Now;

        public DateTime SelectedMonth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selectedMonth = value;
                OnPropertyChanged();
            }
            get => _selectedMonth;
        }

        #endregion

        #region Property

        public EmployeeWorkshiftCollection Items
        {
            get => field;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                field = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Methods

        #region Construct

        public EmployeeWorkshiftViewModel(ITokenProvider tokenProvider, IAttendanceService service)
        {
            _tokenProvider = tokenProvider;
            _service = service;
            OnLoadedCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(() => RefreshCommand.ExecuteAsync(null));
        }

        /// <summary>
        /// The selected month's shifts, in a new collection.
        /// </summary>
        protected override Task LoadItems()
        {
            // Each load replaces the collection, so shifts from a previous month are dropped and
            // not merged. The setter's change notification makes the view bind to the new
            // instance.
            Items = new EmployeeWorkshiftCollection(_service, SelectedMonth);
            return Items.RefreshCommand.ExecuteAsync(null);
        }

        #endregion

        #endregion
    }
}
