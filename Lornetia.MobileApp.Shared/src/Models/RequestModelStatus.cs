/*
 * Request states; values run 1 to 6, with Open last at 6.
 */
namespace Lornetia.MobileApp.Shared.Models;

public enum RequestModelStatus
{
    Pending = 1,
    Approved = 2,
    Rejected = 3,
    Cancelled = 4,
    Closed = 5,
    Open   =6
}
