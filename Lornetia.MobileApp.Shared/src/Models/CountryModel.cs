using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;
using Newtonsoft.Json;

// ReSharper disable NotResolvedInText

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// Represents a country
    /// </summary>
    public class CountryModel : BaseModel
    {
        #region Fields

        private string _id;
        private LocaleString _name;

        #endregion

        #region Public Properties

        /// <summary>
        ///     Country id
        /// </summary>
        public string Id
        {
            // Setters on this model go through BaseModel.SetValue.
            get => _id;
            set => SetValue(value, ref _id);
        }

        /// <summary>
        ///     Country name
        /// </summary>
        public LocaleString Name
        {
            get => _name;
            set => SetValue(value, ref _name);
        }

        #endregion
    }
}
