namespace Lornetia.MobileApp.Shared.Enums;

/// <summary>
/// How a dependant is related to the employee.
/// </summary>
public enum DependendType
{
    Spouse,
    Child,
}
