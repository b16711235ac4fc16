/*
 * Names four alert kinds, with explicit values zero through three.
 */
namespace NorneVex.Controls;

public enum AlertType
{
    Brand = 0,
    Success = 1,
    Warning = 2,
    Danger = 3,
}
