/*
 * Kind of value a field validation treats: number, text, regex, date, time, duration.
 */
namespace Lornetia.MobileApp.Shared.Models;

public enum FieldValidationType
{
    None = 0,
    Number = 1,
    Text = 2,
    RegEx = 3,
    Date = 4,
    Time = 5,
    Duration = 6
}
