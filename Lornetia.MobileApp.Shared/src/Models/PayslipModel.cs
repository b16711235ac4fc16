/*
 * Holds a payslip for display: the employee, pay date, salary figures, day count and line items.
 * All totals are stored as given, and none is computed from Items here.
 */
using System;
using System.Collections.Generic;

namespace Lornetia.MobileApp.Shared.Models
{
    public class PayslipModel : BaseModel
    {
        public string Id { set; get; }
        public EmployeeModel Employee { set; get; }
        public DateTime Date { set; get; }
        public decimal Basic { set; get; }
        public int TotalDays { set; get; }
        public decimal NetSalary { set; get; }
        public decimal NetPay { set; get; }
        public decimal TotalDeductions { set; get; }
        public decimal TotalAdditions { set; get; }
        public ICollection<PayslipItemModel> Items { set; get; }
    }
}
