/*
 * Maps a legacy stage letter to MatterStage, ignoring case; null, empty or unknown letters give
 * Unknown.
 */
using System;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Juris.Legacy;

internal static class MatterStages
{
    public static MatterStage Parse(string? Input) => Input?.ToUpperInvariant() switch
    {
        "O" => MatterStage.Open,
        "C" => MatterStage.Closed,
        "F" => MatterStage.FinalBillSent,
        "P" => MatterStage.ReadyToPurge,
        _ => MatterStage.Unknown,
    };
}
