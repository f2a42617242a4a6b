/*
 * Maps single-letter status codes to MatterStatus without regard to case through ToUpperInvariant,
 * so "a" becomes Active and unlisted codes become Unknown. A null Input throws at
 * ToUpperInvariant.
 */
using System;
using UniversalMigrator.Primitives;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal static class MatterStatuses
{
    public static MatterStatus TryParse(string Input)
    {
        MatterStatus result = Input.ToUpperInvariant() switch
        {
            "E" => MatterStatus.Completed,
            "A" => MatterStatus.Active,
            "I" => MatterStatus.Inactive,
            "D" => MatterStatus.Canceled,
            _ => MatterStatus.Unknown,
        };
        return result;
    }
}
