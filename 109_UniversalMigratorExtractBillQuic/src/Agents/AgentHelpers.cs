/*
 * Extension helpers that copy the last-updated date of a legacy row into a frame's metadata. The
 * time-zone overload writes the value onto the frame's Original record, and the params overload
 * picks which row to use.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;
using MR = UniversalMigrator.Resources.UniversalMigratorResources;


namespace UniversalMigrator.Extract.BillQuick.Agents;

internal static class AgentHelpers
{
    /// <summary>
    /// Null arrays and null entries are skipped, so the first non-null row is forwarded, or null if
    /// there is none.
    /// </summary>
    public static UniversalMigrator.Storage.Frame<T> WithMeta<T>(this UniversalMigrator.Storage.Frame<T> This, params ILegacyBase?[] Values) where T : Packet, new() => This.WithMeta(Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault());


    /// <summary>
    /// This changes the frame in place and returns the same instance. It does nothing when either
    /// the frame or the row is null.
    /// </summary>
    public static UniversalMigrator.Storage.Frame<T> WithMeta<T>(this UniversalMigrator.Storage.Frame<T> This, ILegacyBase? Value, UniversalMigrator.Engine.Target_TimeZone_Resolved TargetTimeZone) where T : Packet, new()
    {
        var Result = This;
        if (This is not null && Value is not null)
        {
            var Row = Value;
            This.Original.Updated.At = Row.Updated_At.WithTimeZone(TargetTimeZone.Value);
        }
        return Result;
    }
}
