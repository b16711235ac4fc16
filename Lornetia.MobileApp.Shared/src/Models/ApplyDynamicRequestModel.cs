/*
 * Pairs a request type id with a list of field responses; neither constructor creates the list, so
 * Responses starts null.
 */
using System.Collections.Generic;

namespace Lornetia.MobileApp.Shared.Models
{
    public class ApplyDynamicRequestModel : BaseModel
    {
        public string RequestTypeId { get; set; }
        public List<FieldResponseDynamicModel> Responses { get; set; }
        public ApplyDynamicRequestModel()
        {
        }

        public ApplyDynamicRequestModel(string requestTypeId)
        {
            RequestTypeId = requestTypeId;
        }
    }
}
