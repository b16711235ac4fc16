using Lornetia.MobileApp.Shared.Models;
using NorneVex.Resources;
using NorneVex.Services;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.Wrappers;

/// <summary>
/// An employee along with the avatar image to show.
/// </summary>
public class EmployeeWrapper : WrapperBase<EmployeeModel>
{
    public ImageSource Avatar { set => SetProperty(value); }
}
