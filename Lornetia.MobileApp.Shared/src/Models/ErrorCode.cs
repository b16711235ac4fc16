/*
 * Numeric error codes, with one member: UserHasNoEmployee = 10.
 */
namespace Lornetia.MobileApp.Shared.Models;

public enum ErrorCode
{
    UserHasNoEmployee = 10
}
