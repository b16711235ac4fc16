/*
 * Plain airport record holding an identifier and a name, extending BaseModel.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class AirportModel : BaseModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
