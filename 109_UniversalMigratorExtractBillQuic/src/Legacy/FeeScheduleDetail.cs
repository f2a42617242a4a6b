/*
 * Maps rows of the legacy fee schedule detail query into per-timekeeper rate records. Each row
 * points back to a schedule through FeeScheduleId and to a person through UserId. ListAsync feeds
 * the FeeScheduleDetails query and the private Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Communications;
using UniversalMigrator.Primitives;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record FeeScheduleDetail : LegacyBase
{
    public required string FeeScheduleId { get; init; }
    public required string UserId { get; init; }
    public required decimal? StandardRate { get; init; }
    public required decimal? CostRate { get; init; }

    /// <summary>
    /// The debugger display adds both foreign keys as labelled postfix expressions, which helps
    /// tell apart the details of one schedule.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Postfix.AddExpression(FeeScheduleId, "Fee Schedule ID")
        .Postfix.AddExpression(UserId, "User ID");

    /// <summary>
    /// FeeScheduleId reads the ScheduleId column, the same column name FeeSchedule uses for its own
    /// Id. UserId is read from the TimekeeperId column.
    /// </summary>
    private static FeeScheduleDetail Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(FeeScheduleDetails.Columns.ScheduleDetailId)!,
        FeeScheduleId = Context.TryParseString(FeeScheduleDetails.Columns.ScheduleId)!,
        UserId = Context.TryParseString(FeeScheduleDetails.Columns.TimekeeperId)!,
        // Map fields
        StandardRate = Context.TryParseDecimal(FeeScheduleDetails.Columns.StandardRate),
        CostRate = Context.TryParseDecimal(FeeScheduleDetails.Columns.CostRate),
        Updated_At = Context.Updated_At(FeeScheduleDetails.Columns.UpdatedDate),
    };

    public static IAsyncEnumerable<FeeScheduleDetail> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = FeeScheduleDetails.Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
