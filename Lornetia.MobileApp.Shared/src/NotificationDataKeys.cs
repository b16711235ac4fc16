/*
 * Constant key names for request, item and decision entries; each value is the key text, e.g.
 * REQUEST_ID is "RequestId".
 */
namespace Lornetia.MobileApp.Shared
{
  public class NotificationDataKeys
  {
    public const string IS_RQUEST = "IsRequest";
    public const string REQUEST_ID = "RequestId";
    public const string REQUEST_TYPE = "RequestType";
    public const string ITEM_TYPE = "ItemType";
    public const string ITEM_ID = "ItemId";
    public const string DECISION_TYPE = "DecisionType";
 
  }
}
