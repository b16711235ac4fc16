/*
 * Describes the result of an update check: whether an update exists, whether it is required, and a
 * URL string for it.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class CheckForUpdateModel
    {
        #region Fields

        private bool _hasUpdate;
        private bool _isRequired;
        private string _updateUrl;

        #endregion

        #region Constructors

        public CheckForUpdateModel()
        {
        }

        /// <summary>
        /// This constructor sets only the two flags, so UpdateUrl stays null until assigned. The
        /// parameterless constructor leaves both flags false.
        /// </summary>
        public CheckForUpdateModel(bool hasUpdate, bool isRequired)
        {
            HasUpdate = hasUpdate;
            IsRequired = isRequired;
        }

        #endregion

        #region Public Properties

        public bool HasUpdate
        {
            get => _hasUpdate;
            set => _hasUpdate = value;
        }

        public bool IsRequired
        {
            get => _isRequired;
            set => _isRequired = value;
        }

        public string UpdateUrl
        {
            get => _updateUrl;
            set => _updateUrl = value;
        }

        #endregion
    }
}
