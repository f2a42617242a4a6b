/*
 * Maps rows of the legacy fee schedule query into records and turns the raw status text into a
 * FeeScheduleStatus along the way. ListAsync passes the FeeSchedules query and the private Parser
 * to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Communications;
using UniversalMigrator.Primitives;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal static class FeeScheduleStatuses
{
    /// <summary>
    /// Matching is exact and case-sensitive. Only the lowercase string active gives Active, so
    /// Active, ACTIVE, a null input or any other text yields Unknown.
    /// </summary>
    public static FeeScheduleStatus TryParse(string Input)
    {
        FeeScheduleStatus result = Input switch
        {
            "active" => FeeScheduleStatus.Active,
            _ => FeeScheduleStatus.Unknown,
        };
        return result;
    }
}

internal record FeeSchedule : LegacyBase
{
    public required string Subject { get; init; }
    public required bool IsInactive { get; init; }
    public required FeeScheduleStatus Status { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Status and IsInactive come from separate columns and are not reconciled, so a row can have
    /// an Unknown status and still not be marked inactive.
    /// </summary>
    private static FeeSchedule Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(FeeSchedules.Columns.ScheduleId)!,
        Status = FeeScheduleStatuses.TryParse(Context.TryParseString(FeeSchedules.Columns.Status)!),
        // Map fields
        Subject = Context.TryParseString(FeeSchedules.Columns.ScheduleName)!,
        IsInactive = Context.IsInactive(FeeSchedules.Columns.IsInactive),
        Updated_At = Context.Updated_At(FeeSchedules.Columns.UpdatedDate),
    };

    public static IAsyncEnumerable<FeeSchedule> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = FeeSchedules.Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
