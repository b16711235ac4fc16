/*
 * Request categories identified by fixed numeric codes; declaration order differs from value
 * order, and no member uses 1.
 */
using System;

namespace Lornetia.MobileApp.Shared.Models
{
    public enum RequestModelType
    {
        Grievance = 4,
        CourseEnroll = 2,

        SalaryLetter = 3,

        OutOfOffice=5,
        CourseRequest=6,
        LeaveRequest=7,

        BusinessTrip = 8,
        DependantTravelTickets = 9,

        [Obsolete]
        Overtime = 10,

        LoanRequest = 11,
        ShortLeave = 12,
        OvertimeRequest=13

    }
}
