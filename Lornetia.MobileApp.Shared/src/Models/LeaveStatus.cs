/*
 * Leave request states, numbered 1 to 4 from Pending.
 */
namespace Lornetia.MobileApp.Shared.Models;

public enum LeaveStatus
{
    Pending = 1,
    Approved = 2,
    Rejected = 3,
    Cancelled = 4
}
