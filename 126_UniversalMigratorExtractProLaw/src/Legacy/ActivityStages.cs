/*
 * Maps the short stage codes on legacy activities to ActivityStage values, ignoring case.
 */
using System;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.DynamicTables;
using UniversalMigrator.Extract.ProLaw.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal static class ActivityStages
{
    public static ActivityStage Parse(string? Input)
    {
        // A null input or any unrecognised code falls through to Unknown.
        return Input?.ToUpperInvariant() switch
        {
            "BIL" => ActivityStage.Billed,
            "WIP" => ActivityStage.WIP,
            "BAT" => ActivityStage.Batch,
            _ => ActivityStage.Unknown
        };
    }
}
