/*
 * Reads office rows through LegacyParser.ListAsync, using the command text from a.cf.bat(). Parser
 * turns each row into an Office with Id, Subject and Raw_Content, and no WhereIdIsNotDefaultAsync
 * wrapper is applied.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal record Office : LegacyBase<long>
{
	public required string Subject { get; init; }

	/// <summary>
	/// Adds nothing to the base display, so Subject is not shown, unlike in NoteCategory and
	/// MatterStage.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	private static Office Parser(DataReaderParserContext Context)
	{
		return new Office
		{
			Id = Context.TryParseLong(a.cf.agq()),
			Subject = Context.TryParseString(a.cf.atm(), AllowNull: true),
			Raw_Content = Context.TryParseAllValues()
		};
	}

	public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string commandText = a.cf.bat();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
	}
}
