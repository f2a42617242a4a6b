/*
 * Reads tMatterRiskAssessmentLevel rows as RiskAssessmentLevel records holding an Id and a
 * Subject, streamed through ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record RiskAssessmentLevel : LegacyRecord<string>
{
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Parser reads only the ID and cRiskLevelDescr columns, so any other columns that SELECT *
    /// returns are ignored.
    /// </summary>
    private static RiskAssessmentLevel Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("ID", SafeName: true),
        Subject = Context.TryParseString("cRiskLevelDescr", SafeName: true)
    };

    public static IAsyncEnumerable<RiskAssessmentLevel?> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => ConnectionString.ListAsync(ConnectionType, Parser, "SELECT * FROM tMatterRiskAssessmentLevel", Token);
}
