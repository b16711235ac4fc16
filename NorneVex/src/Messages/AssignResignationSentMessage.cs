using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Messages;

/// <summary>
/// Sent through the messenger when a resignation filed for an employee has reached the server.
/// </summary>
public record AssignResignationSentMessage(ResignationModel Value);
