/*
 * Maps the Letters code of a file row to MatterValueCodeType, matching CR and DB without regard to
 * case; null or any other code gives Unknown.
 */
using System;
using System.Linq.Expressions;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal static class MatterValueCodeTypes
{
    public static MatterValueCodeType Parse(string? Input)
    {
        return Input?.ToUpperInvariant() switch
        {
            "CR" => MatterValueCodeType.Credit,
            "DB" => MatterValueCodeType.Debit,
            _ => MatterValueCodeType.Unknown,
        };
    }
}
