/*
 * Sign-in form fields; validation rejects a missing email or password with the given messages.
 */
using System.ComponentModel.DataAnnotations;

namespace NorneVex.Models;

public class LoginModel
{
    [Display(Name = "Email")]
    [Required(ErrorMessage = "Email is required")]
    public string Email { get; set;  }

    [Display(Name = "Password")]
    [Required(ErrorMessage = "Password is required")]
    public string Password { get; set;}
}
