/*
 * Login form data: email and password, each marked required, with display names and validation
 * messages looked up in AppResources by resource key.
 */
using Lornetia.MobileApp.Shared.Resx;
using System.ComponentModel.DataAnnotations;
namespace Lornetia.MobileApp.Shared
{
  public class LoginModel : BaseModel
  {
    string email;
    string password;
    /// <summary>
    /// A missing value is reported with the Validation_Required resource text; an empty string also
    /// fails Required by default.
    /// </summary>
    [Display(Name = "Email", ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = "Validation_Required", ErrorMessageResourceType = typeof(AppResources))]
    public string Email
    {
      get => email; set => email = value;
    }
    [Display(Name = "Password", ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = "Validation_Required", ErrorMessageResourceType = typeof(AppResources))]
    public string Password
    {
      get => password; set => password = value;
    }
    public LoginModel()
    {

    }

    public LoginModel(string email, string password)
    {
      this.email = email;
      this.password = password;
    }
  }
}
