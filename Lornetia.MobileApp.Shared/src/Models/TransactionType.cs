/*
 * Direction of a transaction: Addition 1, Deduction 2; 0 is unnamed.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public enum TransactionType
    {
        Addition = 1,
        Deduction = 2
    }
}
