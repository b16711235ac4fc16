using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.ViewModels;

/// <summary>
/// The signed-in employee, as the server knows them.
/// </summary>
public class UserManager
{
    public EmployeeModel CurrentUser { get; private set; }

    public async Task ReloadAsync() => CurrentUser = await App.GetService<IAuthService>().GetEmployee();
}
