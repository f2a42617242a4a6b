/*
 * Reads every row of the Cases table, ordered by case code, into immutable records. Both Id and
 * ReferenceCode are the case code, and Subject is the case name. ListAsync hands the query and the
 * static Parser to LegacyParser.ListAsync and returns that stream.
 */
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

internal record MatterParticipatingContactRole : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }

    /// <summary>
    /// The debugger view shows the subject alongside the base display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <summary>
    /// Columns are read by alias: Code() looks up CODE and Description() looks up Description, so
    /// the SELECT aliases must keep those names.
    /// </summary>
    static MatterParticipatingContactRole Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Code(),
        ReferenceCode = Context.Code(),
        Subject = Context.Description()
    };

    public static IAsyncEnumerable<MatterParticipatingContactRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string sql = """
            SELECT
                Cases.CaseCode AS CODE,
                Cases.CaseCode AS ReferenceCode,
                Cases.Name AS Description
            FROM Cases
            ORDER BY Cases.CaseCode
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
