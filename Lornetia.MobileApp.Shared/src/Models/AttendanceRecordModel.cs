/*
 * Stores one attendance punch: the employee, its nullable date, which punch event it was, and
 * coordinates that default to zero.
 */
using System;

namespace Lornetia.MobileApp.Shared.Models
{
    public class AttendanceRecordModel : BaseModel
    {
        public string Id { get; set; }
        public EmployeeModel Employee { get; set; }
        public DateTime? Date { get; set; }
        public PunchEvent Event { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
    }
}
