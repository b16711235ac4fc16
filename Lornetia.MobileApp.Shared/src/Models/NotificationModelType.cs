/*
 * Severity of a notification, from Default 0 to Danger 3.
 */
namespace Lornetia.MobileApp.Shared.Models;

public enum NotificationModelType
{
    Default = 0,
    Success = 1,
    Warning = 2,
    Danger = 3
}
