/*
 * Person form fields checked by data annotations; some display names come from AppResources by key
 * and others are fixed text.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;

namespace NorneVex.Models;


public class PersonModel
{
    [Required(ErrorMessage = "First name is required")]
    [Display(Name = nameof(AppResources.FirstName), ResourceType = typeof(AppResources))]
    public string FirstName { get; set;}

    [Display(Name = "Last Name")]
    public string LastName { get; set;}

    /// <summary>
    /// Nullable so that an unset time is null, which Required rejects; any non-null TimeSpan
    /// passes, zero included.
    /// </summary>
    [Required(ErrorMessage = "Time is required")]
    [Display(Name = nameof(AppResources.Time), ResourceType = typeof(AppResources))]
    public TimeSpan? Time { get; set;}

    [Display(Name = "Email")]
    [Required(ErrorMessage = "Email is required")]
    [EmailAddress]
    public string Email { get; set; }

    /// <summary>
    /// The message and display name here are written directly rather than looked up in
    /// AppResources.
    /// </summary>
    [Required(ErrorMessage = "حقل الاسم مطلوب")]
    [Display(Name = "الاسم الاول")]
    public string ArabicName { get; set; }

    public string Age { get; set; }


    /// <summary>
    /// Required rejects null, empty or whitespace-only text, and MinLength(4) needs at least four
    /// characters.
    /// </summary>
    [Required]
    [Display(Name = nameof(AppResources.Password), ResourceType = typeof(AppResources))]
    [MinLength(4)]
    public string Passwrod { get; set; }


    /// <summary>
    /// Nullable so that Required can reject a date that was never picked.
    /// </summary>
    [Display(Name = nameof(AppResources.Birthdate), ResourceType = typeof(AppResources))]
    [Required]
    public DateTimeOffset? BirthDate { get; set;}

    public bool DisableProcessing { get; set; }
}
