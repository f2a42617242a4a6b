/*
 * Maps text to an ExpenseActivityKind ignoring case, e.g. "flat_fee" gives FlatFee; null or any
 * other text gives Unknown.
 */
using System;

#nullable enable

namespace UniversalMigrator.Extract.Docketwise.Legacy;

internal static class ExpenseActivityKinds
{
    public static ExpenseActivityKind Parse(string? Input)
        => Input?.ToUpperInvariant() switch
        {
            "EXPENSE" => ExpenseActivityKind.Expense,
            "FLAT_FEE" => ExpenseActivityKind.FlatFee,
            _ => ExpenseActivityKind.Unknown
        };
}
