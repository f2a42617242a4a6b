/*
 * Lists template actions from the ActionCodes table in code order. The action code becomes Id and
 * the description becomes Subject, by handing the query and the static Parser to
 * LegacyParser.ListAsync.
 */
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

internal record TemplateAction : LegacyRecord<string>
{
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <summary>
    /// ActionCode() and Description() read columns by their default names, which the SELECT aliases
    /// supply. Renaming an alias breaks the lookup.
    /// </summary>
    static TemplateAction Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.ActionCode(),
        Subject = Context.Description()
    };

    public static IAsyncEnumerable<TemplateAction> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string sql = """
                SELECT
                    ActionCodes.Code AS ActionCode,
                    ActionCodes.Description AS Description
                FROM ActionCodes
                ORDER BY ActionCode
                """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
