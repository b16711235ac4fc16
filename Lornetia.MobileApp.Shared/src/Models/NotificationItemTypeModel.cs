namespace Lornetia.MobileApp.Shared.Models
{
    public enum NotificationItemTypeModel
    {
        /// <summary>
        /// Value 2 is not defined here.
        /// </summary>
        Unknown = 0,//default behavior by Client

        Request = 1,
        Decision = 3,
        Memo = 4
    }
}
