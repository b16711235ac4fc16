using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Constants;
using NorneVex.Helpers;
using NorneVex.Models;

namespace NorneVex.ViewModels
{
    /// <summary>
    /// List page for punch records; the items are held in the base list field.
    /// </summary>
    public class PunchRecordsViewModel : ListBaseViewModel
    {
        #region Vars

        private readonly ITokenProvider _tokenProvider;

        #endregion

        #region Property

        /// <summary>
        /// Write-only; it sets the shared base collection and notifies the view.
        /// </summary>
        public PunchRecordsCollection Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _itemsCollection = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Methods

        #region Construct

        public PunchRecordsViewModel(ITokenProvider tokenProvider)
        {
            _tokenProvider = tokenProvider;
        }

        #endregion

        #endregion
    }
}
