/*
 * Holds one response to a dynamic field; the second constructor sets only FieldId, leaving
 * RequestId, Value and File null.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class FieldResponseDynamicModel
    {
        public string RequestId { get; set; }
        public string FieldId { get; set; }
        public string Value { get; set; }
        public MediaModel File { get; set; }
        public FieldResponseDynamicModel()
        {
        }

        public FieldResponseDynamicModel(string fieldId)
        {
            FieldId= fieldId;
        }
    }
}
