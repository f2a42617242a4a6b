#pragma warning disable CA1062
namespace UniversalMigrator.Extract.Affinity.Legacy;

using System;

/// <summary>
/// Invoice statuses.
/// </summary>
internal static class InvoiceStatuses
{
    /// <summary>
    /// Convert a status code to an <see cref="InvoiceStatus"/>.
    /// </summary>
    /// <param name="Input">Status code, case-insensitive.</param>
    /// <returns>The <see cref="InvoiceStatus"/> of which the input refers to, or <see cref="InvoiceStatus.Normal"/> when unknown.</returns>
    public static InvoiceStatus Parse(string? Input)
    {
        // Matching ignores case, so "c" and "C" both give CreditNote. Null, empty and unknown
        // codes all fall back to Normal and are never rejected.
        return Input?.ToUpperInvariant() switch
        {
            "N" => InvoiceStatus.Normal,
            "C" => InvoiceStatus.CreditNote,
            "V" => InvoiceStatus.Cancelled,
            "R" => InvoiceStatus.Reversed,
            _ => InvoiceStatus.Normal,
        };
    }
}
#pragma warning restore
