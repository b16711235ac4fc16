/*
 * Holds the three fields of a password change form. Each field is required and labelled from
 * AppResources, and each setter goes through the inherited SetValue.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;
using Newtonsoft.Json;

// ReSharper disable NotResolvedInText

namespace Lornetia.MobileApp.Shared.Models
{
    public class ChangePasswordModel : BaseModel
    {
        #region Fields

        private string _currentPassword;
        private string _newPassword;
        private string _confirmNewPassword;

        #endregion
        /// <summary>
        /// Required rejects null, empty or whitespace-only strings and reports the
        /// Validation_Required resource message.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "Account_CurrentPassword", ResourceType = typeof(AppResources))]
        public string CurrentPassword
        {
            get => _currentPassword;
            set => SetValue(value, ref _currentPassword);
        }

        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "Account_NewPassword", ResourceType = typeof(AppResources))]
        public string NewPassword
        {
            get => _newPassword;
            set => SetValue(value, ref _newPassword);
        }

        /// <summary>
        /// [Compare] checks that ConfirmNewPassword equals NewPassword using object equality, so
        /// the match is exact and case-sensitive. For example, "Abc1" against "abc1" fails.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "Account_ConfirmNewPassword", ResourceType = typeof(AppResources))]
        [Compare(nameof(NewPassword))]
        public string ConfirmNewPassword
        {
            get => _confirmNewPassword;
            set => SetValue(value, ref _confirmNewPassword);
        }
    }
}
