/*
 * Maps a nullable integer status code from the legacy data to an InvoiceStatus, where codes 0
 * through 9 each select one named status and every other value, null included, yields Unknown.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// <para>
/// Represents a parser for integer-based invoice types.
/// </para>
/// </summary>
internal static class InvoiceStatuses
{

    /// <summary>
    /// Parses an input expression and returns a <see cref="InvoiceStatus"/>.
    /// </summary>
    public static InvoiceStatus Parse(long? Input)
    {
        // Unknown is the starting value, so a null input skips the switch and is returned
        // unchanged.
        var Result = InvoiceStatus.Unknown;
        if (Input.HasValue)
        {
            var Input1 = Input.GetValueOrDefault();
            // For example, 7 gives GeneratedStatement, while 10 or -1 falls to the discard arm and
            // gives Unknown.
            Result = Input1 switch
            {
                0 => InvoiceStatus.GeneratedDraftBill,
                1 => InvoiceStatus.PrintedDraftBill,
                2 => InvoiceStatus.GeneratedBill,
                3 => InvoiceStatus.PrintedBill,
                4 => InvoiceStatus.RelievedBill,
                5 => InvoiceStatus.GeneratedDraftStatement,
                6 => InvoiceStatus.PrintedDraftStatement,
                7 => InvoiceStatus.GeneratedStatement,
                8 => InvoiceStatus.PrintedStatement,
                9 => InvoiceStatus.RelievedStatement,
                _ => InvoiceStatus.Unknown
            };
        }
        return Result;
    }

}
