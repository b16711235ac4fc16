using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Models;

/// <summary>
/// An employee's full name in Arabic and in English, as a form reads it (EmployeeModel.Data.PersonalInfo).
/// </summary>
public record PersonalInfo(string? FullNameAr, string? FullNameEn);

public static class EmployeeModelExtensions
{
    extension(EmployeeModel employee)
    {
        /// <summary>
        /// The employee's record: the employee itself.
        /// </summary>
        public EmployeeModel Data => employee;

        /// <summary>
        /// The full names from the employee's Name; none without a Name.
        /// </summary>
        public PersonalInfo? PersonalInfo => employee.Name is null ? null : new(employee.Name.Arabic, employee.Name.English);
    }
}
