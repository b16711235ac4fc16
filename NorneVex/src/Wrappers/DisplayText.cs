using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Lornetia.MobileApp.Shared;

namespace NorneVex.Wrappers;

/// <summary>
/// The text a pick list shows for a server name or an enum value, in the app's language.
/// </summary>
public static class DisplayText
{
    public static string Text(this LocaleString name) => name is null ? null : LocaleString.IsEnglishFunc() ? name.English : name.Arabic;

    public static string Text(this Enum value) => value.GetType().GetField(value.ToString())?.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? value.ToString();
}
