/*
 * Reads note rows through LegacyParser.ListAsync, passing it the private Parser delegate. Parser
 * builds one immutable Note from each DataReaderParserContext, filling in the id, the content text
 * and the audit fields.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Legacy;

internal record Note : LegacyRecord<Guid>
{
	public required string Content { get; init; }
	public required Guid Created_By { get; init; }
	public required Guid Updated_By { get; init; }
	public required DateTime Created_At { get; init; }
	public required DateTime Updated_At { get; init; }

	/// <summary>
	/// Shows only the base record display; Content is left out of the debugger view.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	private static Note Parser(DataReaderParserContext Context)
	{
		// Initializer assignments run top to bottom, so reordering them changes the order of calls
		// on Context.
		var x = new Note
		{
			Id = Context.NoteId(),
			Content = Context.TryParseString("", true),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
			Created_By = Context.Created_By(),
			Updated_By = Context.Updated_By(),
		};
		return x;
	}

	/// <summary>
	/// Token is forwarded to LegacyParser. Leaving it as default passes CancellationToken.None,
	/// which never cancels.
	/// </summary>
	public static IAsyncEnumerable<Note> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string x = "";
		return LegacyParser.ListAsync<Note>(ConnectionString, ConnectionType, Parser, x, Token);
	}
}
