using Lornetia.MobileApp.Shared.Models;
using NorneVex.Services;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.Wrappers;

/// <summary>
/// An employee along with the avatar image to show.
/// </summary>
public class EmployeeWrapper(EmployeeModel model) : WrapperBase<EmployeeModel>(model)
{
    public ImageSource Avatar { set => SetProperty(value); }
}
