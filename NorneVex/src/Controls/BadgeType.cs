/*
 * Names five badge kinds; values run implicitly from Primary at zero.
 */
namespace NorneVex.Controls;

public enum BadgeType
{
    Primary,
    Secondary,
    Tertiary,
    Error,
    Information,
}
