/*
 * Holds a sample form's fields, each with the validation attributes the base view model checks
 * when validation runs; it adds no commands or logic.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;


namespace NorneVex.ViewModels;

public class FormsViewModel : BaseViewModel
{
    private string? firstName;
    private string? lastName;
    private TimeSpan? time;
    private string? email;
    private string? arabicName;
    private string? age;
    private string? passwrod;
    private DateTimeOffset? birthDate;

    [Display(Name = nameof(AppResources.FirstName), ResourceType = typeof(AppResources))]
    [Required(ErrorMessage = "First name is required",AllowEmptyStrings=false )]
    public string? FirstName { get => firstName; set => SetValue(ref firstName, value); }
    [Display(Name = "Last Name")]
    public string? LastName { get => lastName; set => SetValue(ref lastName, value); }
    /// <summary>
    /// Time is nullable so that Required fails while no time is set; a plain TimeSpan would always
    /// hold a value and always pass.
    /// </summary>
    [Required(ErrorMessage = "Time is required")]
    [Display(Name = nameof(AppResources.Time),ResourceType = typeof(AppResources))]
    public TimeSpan? Time { get => time; set => SetValue(ref time, value); }

    /// <summary>
    /// EmailAddress lets null pass, so the Required above it is what reports an unset email.
    /// </summary>
    [Display(Name = "Email")]
    [Required(ErrorMessage ="Email is required")]
    [EmailAddress]
    public string? Email { get => email; set => SetValue(ref email, value); }
    [Required(ErrorMessage = "حقل الاسم مطلوب")]
    [Display(Name = "الاسم الاول")]
    public string? ArabicName { get => arabicName; set => SetValue(ref arabicName, value); }
    /// <summary>
    /// Age has no attributes, so validation never reports it.
    /// </summary>
    public string? Age { get => age; set => SetValue(ref age, value); }
    /// <summary>
    /// MinLength(4) counts characters: "abc" fails and "abcd" passes. Null passes it, leaving
    /// Required to report an unset password.
    /// </summary>
    [Required]
    [Display(Name = nameof(AppResources.Password), ResourceType = typeof(AppResources))]
    [MinLength(4)]
    public string? Passwrod { get => passwrod; set => SetValue(ref passwrod, value); }
    [Display(Name = "Birthdate",ResourceType = typeof(AppResources))]
    [Required]
    public DateTimeOffset? BirthDate { get => birthDate; set => SetValue(ref birthDate, value); }

    public FormsViewModel()
    {
    }
}
