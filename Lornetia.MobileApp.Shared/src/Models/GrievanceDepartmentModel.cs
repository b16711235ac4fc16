/*
 * Pairs a department's id with its department and company names as LocaleStrings.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class GrievanceDepartmentModel
    {
        public string Id { get; set; }

        public LocaleString DepartmentName { get; set; }

        public LocaleString CompanyName { get; set; }
    }
}
