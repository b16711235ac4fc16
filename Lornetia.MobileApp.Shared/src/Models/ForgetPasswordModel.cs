/*
 * Holds the email for a forgotten password request; validation asks for a non-blank value in email
 * form.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;

namespace Lornetia.MobileApp.Shared.Models
{
    public class ForgetPasswordModel
    {
        /// <summary>
        /// Leaves Email null, so Required fails until Email is set.
        /// </summary>
        public ForgetPasswordModel()
        {
        }

        public ForgetPasswordModel(string email)
        {
            this.Email = email;
        }

        /// <summary>
        /// EmailAddress on its own lets a null value pass, so Required is what catches a missing
        /// email.
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [EmailAddress(ErrorMessageResourceName = nameof(AppResources.Validation_Email), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.Email), ResourceType = typeof(AppResources))]
        public string Email { get; set; }
    }
}
