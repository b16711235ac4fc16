using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

/// <summary>
/// One leave type's balance.
/// </summary>
public class LeaveBalanceWrapper(LeaveBalanceModel model) : WrapperBase<LeaveBalanceModel>(model);
