/*
 * Maps legacy status codes 1, 2 and 3 to invoice statuses; any other code, such as 0, becomes
 * Unknown.
 */
namespace UniversalMigrator.Extract.Dravonix.Legacy;

internal static class InvoiceStatuses
{
    public static InvoiceStatus Parse(long Input) => Input switch
    {
        1 => InvoiceStatus.Unposted,
        2 => InvoiceStatus.Posted,
        3 => InvoiceStatus.Voided,
        _ => InvoiceStatus.Unknown
    };
}
