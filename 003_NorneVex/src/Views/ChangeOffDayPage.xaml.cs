namespace NorneVex.Views;

/// <summary>
/// Perubahan Off Day.
/// </summary>
[Register]
public sealed partial class ChangeOffDayPage : BasePage
{
}
