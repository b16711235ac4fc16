/*
 * Carries a single balance figure as a double, on top of BaseModel.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class ExcuseBalanceModel : BaseModel
    {
        public double Balance { get; set; }
    }
}
