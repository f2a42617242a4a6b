/*
 * Streams the non-deleted rows of the legacy Page1_MatterData table, with the matter id, attorney
 * names and civil action text. ListAsync passes a one-line SQL query and the static Parser to
 * LegacyParser.ListAsync, which yields the rows as an async sequence. Parser fetches each column
 * by its property's nameof, so the aliases in the query must match the property names.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

record Page1_MatterData : LegacyRecord<Int64>
{
    public Int64 MatterId { get; init; }
    public String OriginatingAttorney1 { get; init; } = "";
    public String OriginatingAttorney2 { get; init; } = "";
    public String BillingAttorney1 { get; init; } = "";
    public String CivilAction { get; init; } = "";

    /// <summary>
    /// The debugger view adds the civil action text to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(CivilAction);

    static Page1_MatterData Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id)),
        MatterId = Context.TryParseLong(nameof(MatterId)),
        OriginatingAttorney1 = Context.TryParseString(nameof(OriginatingAttorney1)),
        OriginatingAttorney2 = Context.TryParseString(nameof(OriginatingAttorney2)),
        BillingAttorney1 = Context.TryParseString(nameof(BillingAttorney1)),
        CivilAction = Context.TryParseString(nameof(CivilAction))
    };

    public static IAsyncEnumerable<Page1_MatterData> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Aliases such as OriginatingAtty1 AS OriginatingAttorney1 map the shortened legacy column
        // names to the property names Parser requests.
        const String sql = "SELECT ID, Matter_ID AS MatterId, OriginatingAtty1 AS OriginatingAttorney1, OriginatingAtty2 AS OriginatingAttorney2, BillingAtty1 AS BillingAttorney1, CivilAction FROM Page1_MatterData WHERE Deleted_At IS NULL";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
