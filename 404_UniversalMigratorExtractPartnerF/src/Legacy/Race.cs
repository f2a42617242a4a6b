/*
 * Lists races from dbo.Race as Race records keyed by a text code rather than a number. ListAsync
 * passes its query and Parser to LegacyParser.ListAsync, which applies Parser to each row.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record Race : LegacyRecord<string>
{
    public required bool IsActive { get; init; } // Race.XA_Status, int, NOT NULL
    public required string Description { get; init; } // Race.Description, varchar(50), NULL

    /// <summary>
    /// Adds the description after the base display text, so a race shows up by name in the
    /// debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        var Result = base.GetDebuggerDisplayBuilder(Builder);
        Result.Data.Add(Description);
        return Result;
    }

    private static Race Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("Id", true)!,
        Description = Context.Description("Description"),
        IsActive = Context.IsActive("XA_Status"),
    };

    public static IAsyncEnumerable<Race> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // Race.Code is aliased to Id, so the string code becomes the record key. XA_Status feeds
        // IsActive, and Name feeds Description.
        var SQL =
            "SELECT " +
            "Race.Code AS Id, " +
            "Race.XA_Status AS XA_Status, " +
            "Race.Name AS Description " +
            "FROM dbo.Race WITH (NOLOCK)";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
