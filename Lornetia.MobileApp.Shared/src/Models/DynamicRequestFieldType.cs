/*
 * Kinds of input field in a dynamic request form, grouped by tens digit: 31–33 options, 41–44
 * predefined lists, 51–52 files, 61–63 date and time.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public enum DynamicRequestFieldType
    {
        ShortAnswer = 1,
        Paragraph = 2,

        // Options
        Option_DropDown = 31,
        Option_Radio = 32,
        Option_Checkbox = 33,

        // Predefined
        Predefined_EmployeeList = 41,
        Predefined_Departments = 42,
        Predefined_Companies = 43,
        Predefined_SmileyFaces = 44,

        // Files
        File_General = 51,
        File_Image = 52,

        // Date & Time
        Date = 61,
        Time = 62,
        Duration = 63,
    }
}
