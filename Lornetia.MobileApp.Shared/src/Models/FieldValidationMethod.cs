/*
 * Comparison rules for validating a form field; None = 0 means no check, and the grouping comments
 * say which value kinds each rule belongs to.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public enum FieldValidationMethod
    {
        None = 0,

        // Number
        Equals = 1,
        GreaterThan = 2,
        LessThan = 3,
        GreaterThanOrEqual = 4,
        LessThanOrEqual = 5,

        // Number, Text(Min,Max)
        Contains = 6,
        StartsWith = 7,
        EndsWith = 8,

        // Number, Date, Time
        Between = 9,

        NotBetween = 10,
        NotEqual = 11,
        NotContain = 12,

        // Text
        Email = 13,
        Url = 14,
        MinChars = 15,
        MaxChars = 16
    }
}
