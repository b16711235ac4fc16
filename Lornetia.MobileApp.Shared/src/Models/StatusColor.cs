/*
 * Color category of a status, Info 0 through Danger 3.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public enum StatusColor
    {
        Info = 0,
        Success = 1,
        Warning = 2,
        Danger = 3
    }
}
