/*
 * Captures a course request: title, country, justification, description, a From–To period and the
 * employee. Every field except EmployeeId is required, and every setter passes the value and its
 * backing field by reference to the inherited SetValue. Labels and error text are looked up by
 * AppResources key names. Renaming a key there therefore fails at run time, when labels or
 * messages are resolved, not at compile time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;
using Newtonsoft.Json;

// ReSharper disable NotResolvedInText

namespace Lornetia.MobileApp.Shared.Models
{
    public class CourseModel : BaseModel
    {
        #region Fields

        private string _title;
        private string _countryId;
        private string _justification;
        private string _description;
        private DateTime _from;
        private DateTime _to;
        private string _employeeId;

        #endregion

        #region Public Properties

        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "Title", ResourceType = typeof(AppResources))]
        public string Title
        {
            get => _title;
            set => SetValue(value, ref _title);
        }

        /// <summary>
        /// CountryId is labelled with the Country_Name resource. Being required, a null, empty or
        /// whitespace-only id fails validation.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "Country_Name", ResourceType = typeof(AppResources))]
        public string CountryId
        {
            get => _countryId;
            set => SetValue(value, ref _countryId);
        }

        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "Justification", ResourceType = typeof(AppResources))]
        public string Justification
        {
            get => _justification;
            set => SetValue(value, ref _justification);
        }

        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "Description", ResourceType = typeof(AppResources))]
        public string Description
        {
            get => _description;
            set => SetValue(value, ref _description);
        }

        /// <summary>
        /// From and To are value types, so [Required] always passes for them. A date that was never
        /// set arrives as default(DateTime).
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "From", ResourceType = typeof(AppResources))]
        public DateTime From
        {
            get => _from;
            set => SetValue(value, ref _from);
        }

        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "To", ResourceType = typeof(AppResources))]
        public DateTime To
        {
            get => _to;
            set => SetValue(value, ref _to);
        }


        /// <summary>
        /// EmployeeId alone has no [Required], so a null employee passes validation.
        /// </summary>
        [Display(Name = "Employee", ResourceType = typeof(AppResources))]
        public string EmployeeId
        {
            get => _employeeId;
            set => SetValue(value, ref _employeeId);
        }

        #endregion
    }
}
