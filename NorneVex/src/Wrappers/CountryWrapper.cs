/*
 * Wraps a country model for pick lists: its Id, and its Name in the app's language through
 * DisplayText.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class CountryWrapper : WrapperBase<CountryModel>
{
    public CountryWrapper(CountryModel model) : base(model)
    {
    }

    public string Id => Model.Id;

    public string Name => Model.Name.Text();
}
