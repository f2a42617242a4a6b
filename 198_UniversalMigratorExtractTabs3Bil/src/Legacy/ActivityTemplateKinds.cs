/*
 * Classifies a billing-code type string, ignoring letter case.
 */
using System;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

internal static class ActivityTemplateKinds
{
    public static ActivityTemplateKind Parse(string? Input)
    {
        // Null skips the Length pattern and lands on Unknown, and only the empty string gives
        // Other.
        return (Input?.ToUpperInvariant()) switch
        {
            "TIME" => ActivityTemplateKind.Time,
            "EXPENSE" => ActivityTemplateKind.Expense,
            { Length: 0 } => ActivityTemplateKind.Other,
            _ => ActivityTemplateKind.Unknown,
        };
    }
}
