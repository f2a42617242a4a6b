/*
 * Treats a transaction as a payment whenever its PaymentId is not blank.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal static class TransactionExtensions
{
    public static bool IsPayment(this Transaction This) => This.PaymentId.IsNotBlank();
}
