/*
 * Lists matter types from the Cases table, one per case code. The case name becomes Subject and
 * the enabled flag comes from RETIRED. ListAsync passes its SQL and the static Parser to
 * LegacyParser.ListAsync and returns that stream unchanged.
 */
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

internal record MatterType : LegacyRecord<string>
{
    public required bool IsEnabled { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }

    /// <summary>
    /// The debugger view adds the subject and the enabled status.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
        .Status.IsEnabled(IsEnabled);

    /// <summary>
    /// IsEnabled is the negation of RETIRED read as a Y/N flag, so a retired case becomes a
    /// disabled matter type. Id and ReferenceCode both come from the CODE alias.
    /// </summary>
    static MatterType Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Code(),
        ReferenceCode = Context.Code(),
        IsEnabled = !Context.RetiredYN(),
        Subject = Context.Description()
    };

    public static IAsyncEnumerable<MatterType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Aliases must match the default column names of the Code, RetiredYN and Description
        // readers. ORDER BY CODE uses the alias for Cases.CaseCode.
        const string sql = """
            SELECT
                Cases.CaseCode AS CODE,
                Cases.CaseCode AS ReferenceCode,
                Cases.RETIRED AS RETIRED,
                Cases.Name AS Description
            FROM Cases
            ORDER BY CODE
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
