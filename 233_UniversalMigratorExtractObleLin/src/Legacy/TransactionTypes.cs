/*
 * Maps a transaction type string to a TransationType by matching the TransactionType constants of
 * the entry types, returning Unknown when nothing matches.
 */
using ObleLin.Support.Helpers;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal static class TransactionTypes
{
    /// <summary>
    /// Matching is exact and case-sensitive, and a null input falls through to Unknown.
    /// </summary>
    public static TransationType Parse(string Input) => Input switch
    {
        TimeEntry.TransactionType => TransationType.Time,
        ExpenseEntryBase.TransactionType => TransationType.Expense,
        DraftBase.TransactionType => TransationType.Draft,
        _=> TransationType.Unknown,
    };
}
