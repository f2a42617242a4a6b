/*
 * Payment methods; Unknown, the first member, is the zero default.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public enum PaymentMethod
    {
        Unknown,
        Other,
        Credit_Card,
        Venmo,
    }
}
