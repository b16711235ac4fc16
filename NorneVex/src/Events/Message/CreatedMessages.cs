using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Events.Message;

/// <summary>
/// Published once a form's request is filed (MessagingCenter), with what the server returned.
/// </summary>
public record PurchaseCreatedMessage(PurchaseModel? Purchase);

public record RemoteWorkCreatedMessage(RemoteWorkRequestModel RemoteWork);
