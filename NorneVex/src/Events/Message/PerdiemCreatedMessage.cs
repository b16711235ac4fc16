using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Events.Message;

/// <summary>
/// Published once a per diem filed for an employee is sent (MessagingCenter), with what the server returned.
/// </summary>
public record PerdiemCreatedMessage(PerdiemModel? Perdiem);
