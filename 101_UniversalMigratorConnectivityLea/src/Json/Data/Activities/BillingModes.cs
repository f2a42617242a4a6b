/*
 * Gives billing mode -1 the name NotBillable, as a long.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;

public static class BillingModes
{
    public static long NotBillable { get; } = -1;
}
