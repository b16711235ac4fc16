using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

/// <summary>
/// A leave in the employee's leave history.
/// </summary>
public class LeaveWrapper(LeaveModel model) : WrapperBase<LeaveModel>(model);
