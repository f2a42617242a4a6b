/*
 * Converts the stored numeric invoice item code into InvoiceItemType. Codes 0 to 5 map to fixed
 * kinds, so a stored 3 becomes Discount, while null or any other value becomes Unknown.
 */
#pragma warning disable CA1716 // Identifiers should not match keywords

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal static class InvoiceItemTypes
{
    public static InvoiceItemType Parse(long? Input)
    {
        return Input switch
               {
                   0 => InvoiceItemType.Fee,
                   1 => InvoiceItemType.Disbursement,
                   2 => InvoiceItemType.CostRecovery,
                   3 => InvoiceItemType.Discount,
                   4 => InvoiceItemType.Other,
                   5 => InvoiceItemType.AnticipatedDisbursement,
                   _ => InvoiceItemType.Unknown
               };
    }
}
