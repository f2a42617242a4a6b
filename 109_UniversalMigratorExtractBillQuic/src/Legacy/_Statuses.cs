/*
 * Converts raw legacy status values into invoice status enums, and any value that is not
 * recognised becomes Unknown.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal static class InvoiceStatuses
{
    public static InvoiceStatus Parse(string Input)
    {
        // The match ignores case, so "y" and "Y" both map to Posted.
        var InputU = Input.ToUpperInvariant();
        var Result = InputU switch
        {
            "Y" => InvoiceStatus.Posted,
            "N" => InvoiceStatus.NotPosted,
            _ => InvoiceStatus.Unknown,
        };
        return Result;
    }
}


internal static class InvoiceApprovalStatuses
{
    /// <summary>
    /// A null input, or any number other than 0, 1 or 2, maps to InvoiceApprovalStatus.Unknown.
    /// </summary>
    public static InvoiceApprovalStatus Parse(long? Input)
    {
        var Result = Input switch
        {
            0 => InvoiceApprovalStatus.Unknown_0,
            1 => InvoiceApprovalStatus.Unknown_1,
            2 => InvoiceApprovalStatus.Unknown_2,
            _ => InvoiceApprovalStatus.Unknown,
        };
        return Result;
    }
}
