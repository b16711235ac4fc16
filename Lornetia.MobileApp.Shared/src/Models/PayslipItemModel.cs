/*
 * One payslip line, with a localized name and note, an amount and its TransactionType, and no
 * validation.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class PayslipItemModel
    {
        public LocaleString Name { set; get; }
        public decimal Amount { set; get; }
        public TransactionType TransactionType { set; get; }
        public LocaleString Note { set; get; }
    }
}
