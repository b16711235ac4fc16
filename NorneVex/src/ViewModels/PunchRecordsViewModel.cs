/*
 * Lists the user's punch records. Unlike the workshift page, one PunchRecordsCollection is built
 * in the constructor and kept. Each load refreshes that same instance instead of replacing it.
 */
using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Models;
using NorneVex.Helpers;

namespace NorneVex.ViewModels
{
    public class PunchRecordsViewModel : ListBaseViewModel
    {
        #region Vars

        private readonly ITokenProvider _tokenProvider;

        #endregion

        #region Property

        public PunchRecordsCollection Items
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

        public PunchRecordsViewModel(ITokenProvider tokenProvider, IAttendanceService service)
        {
            _tokenProvider = tokenProvider;
            // Created once, so the Items binding never changes after construction; only the
            // collection's contents are refreshed.
            Items = new PunchRecordsCollection(service);
            OnLoadedCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(() => RefreshCommand.ExecuteAsync(null));
        }

        /// <summary>
        /// Runs the existing collection's refresh; nothing here filters or pages the records.
        /// </summary>
        protected override Task LoadItems() => Items.RefreshCommand.ExecuteAsync(null);

        #endregion

        #endregion
    }
}
