namespace Lornetia.MobileApp.Core.Enums
{
    /// <summary>
    /// The services the assign-request catalogue names by their resource keys; None when a key names none of them.
    /// </summary>
    public enum ServiceName
    {
        None,
        Receipts,
        Documents,
        Tickets,
        Visas,
        Hotels,
        Cars,
        TicketRefunds,
        Perdiem,
        Purchase,
        RemoteWork,
    }
}
