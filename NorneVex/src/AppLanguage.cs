/*
 * Languages the app can show, each with its display name.
 */
using System.ComponentModel.DataAnnotations;

namespace NorneVex;

public enum AppLanguage
{
    [Display(Name = "English")]
    English = 0,

    [Display(Name = "عربي")]
    Arabic = 1,
}
