/*
 * Holds one check-in/check-out pair; either time is nullable, so a missing punch reads as null.
 */
using System;

namespace Lornetia.MobileApp.Shared.Models
{
    public class AttendanceLogModel : BaseModel
    {
        public DateTime? CheckInDate { get; set; }
        public DateTime? CheckOutDate { get; set; }
    }
}
