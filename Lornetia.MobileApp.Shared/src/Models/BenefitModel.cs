/*
 * Holds a benefit's id and localized name as a plain object. It does not derive from BaseModel,
 * has no validation attributes, and its properties read and write their backing fields directly.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;
using Newtonsoft.Json;

// ReSharper disable NotResolvedInText

namespace Lornetia.MobileApp.Shared.Models
{
    public class BenefitModel
    {
        #region Fields

        private string _id;
        private LocaleString _name;

        #endregion

        /// <summary>
        ///     Benefit id
        /// </summary>
        public string Id
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        ///     Benefit name
        /// </summary>
        public LocaleString Name
        {
            get => _name;
            set => _name = value;

        }
    }
}
