using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.ViewModels;

/// <summary>
/// The signed-in employee, as the server knows them.
/// </summary>
public class UserManager(IAuthService auth)
{
    public EmployeeModel CurrentUser { get; private set; }

    public async Task ReloadAsync() => CurrentUser = await auth.GetEmployee();
}
