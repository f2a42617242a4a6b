/*
 * Lists every stage from the legacy dbo.MatterStage table as MatterStage records with a reference
 * code and subject. ListAsync passes the query and Parser to LegacyParser.ListAsync, and Parser
 * maps one row to one record.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// Represents a stage of a matter, containing reference code and subject.
/// </summary>
internal record MatterStage : LegacyRecord<string>
{
    /// <summary>
    /// The reference code.
    /// </summary>
    public required string ReferenceCode { get; init; }
    /// <summary>
    /// Subject.
    /// </summary>
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([ReferenceCode, Subject]);
    }

    private static MatterStage Parser(DataReaderParserContext Context)
    {
        // StageId is read by its literal name into Id, while ReferenceCode and Subject rely on
        // nameof matching the selected column names, so renaming either property breaks its
        // lookup.
        return new MatterStage
        {
            Id = Context.TryParseString("StageId", true),
            ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
            Subject = Context.TryParseString(nameof(Subject), true),
        };
    }

    public static IAsyncEnumerable<MatterStage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Command = """
			SELECT      ms.StageId
			          , ms.ReferenceCode
			          , ms.Subject
			FROM        dbo.MatterStage AS ms;
			""";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
