/*
 * Action applied to a request; Default = 0 is what an unset value reads as.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public enum RequestModelTriggerType
    {
        Default = 0,
        Reject = 1,
        Approve = 2,
        Cancel = 3
    }
}
