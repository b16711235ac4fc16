/*
 * Pairs an excuse type's id with its name as a LocaleString.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class ExcuseTypeModel
    {
        public string Id { get; set; }

        public LocaleString Name { get; set; }
    }
}
