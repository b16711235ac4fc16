/*
 * Extension methods over the core service interfaces for the calls a test page makes.
 * ExternalPostLogin ignores the window handle and returns the provider's current Value.
 * GetAirports gives null when the search returns nothing, and otherwise an AirportsPage whose
 * Items is empty when the results are null.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Views;

/// <summary>
/// The calls TestPage's pull-to-refresh makes, over the core interfaces.
/// </summary>
internal static class TestPageCalls
{
    public static string ExternalPostLogin(this ITokenProvider provider, IntPtr handle) => provider.Value;

    public static Task<EmployeeModel> AuthenticateAsync(this IAuthService auth) => auth.GetEmployee();

    public static async Task<AirportsPage> GetAirports(this IEssService ess, string keyword)
        => await ess.SearchAirports(new SearchModel { Keyword = keyword }) is { } page ? new AirportsPage(page.Results ?? []) : null;

    public record AirportsPage(AirportModel[] Items);
}
