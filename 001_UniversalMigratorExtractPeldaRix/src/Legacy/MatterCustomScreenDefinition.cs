using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// Custom screen definition for matter requirements.
/// </summary>
record MatterCustomScreenDefinition : AuditRecord<long>
{
    /// <summary>
    /// Subject of the custom screen.
    /// </summary>
	public required string Subject { get; init; }

    /// <summary>
    /// XML definition of the custom screen.
    /// </summary>
	public required string ScreenXml { get; init; }

    /// <summary>
    /// Whether the screen is a multi-row screen.
    /// </summary>
	public required bool MultiRow { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject);
	/// <summary>
	/// Maps one row of the screen-definition query to a record. Subject and screen XML are read as
	/// nullable, so a row with no value in those columns still parses instead of failing. Multi_Row
	/// is a Y/N column turned into a boolean.
	/// </summary>
	private static MatterCustomScreenDefinition Parser(DataReaderParserContext Context) => new()
		{
            Id = Context.TryParseLong("Screen_ID"),
			ScreenXml = Context.TryParseString("Screen_XML", Nullable: true),
			Subject = Context.TryParseString("Subject", Nullable: true),
			MultiRow = Context.TryParseBoolYN("Multi_Row"),
			Created_By_UserId = Context.Created_By("Inserting_User"),
			Updated_By_UserId = Context.Updated_By("Updating_User"),
			Created_At_Local = Context.Created_At("Insert_DateTime"),
			Updated_At_Local = Context.Updated_At("Update_DateTime")
		};

    /// <summary>
    /// Lists all custom screen definitions from the legacy database.
    /// </summary>
    public static IAsyncEnumerable<MatterCustomScreenDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query text comes from the shared query catalogue; the column names read by Parser
		// must match the ones this query returns.
		string query = PeldaRixQueries.Matters.CustomScreenDefinition();
		// Parsing is deferred: rows are read and mapped one at a time as the caller enumerates,
		// and the token is passed through so enumeration can be cancelled.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
