/*
 * Reads note category rows through LegacyParser.ListAsync, using the command text from a.cf.bar().
 * Parser builds one NoteCategory per row and keeps all row values in Raw_Content. The stream is
 * returned with no WhereIdIsNotDefaultAsync wrapper.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal record NoteCategory : LegacyBase<long>
{
	public required string Subject { get; init; }
	public required long? DisplayOrder { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
	}

	/// <summary>
	/// DisplayOrder is stored as long? but, unlike the insurer ids, gets no DefaultIsNull mapping.
	/// </summary>
	private static NoteCategory Parser(DataReaderParserContext Context)
	{
		return new NoteCategory
		{
			Id = Context.TryParseLong(a.cf.axc()),
			Subject = Context.TryParseString(a.cf.atm(), AllowNull: true),
			DisplayOrder = Context.TryParseLong(a.cf.aqd()),
			Raw_Content = Context.TryParseAllValues()
		};
	}

	public static IAsyncEnumerable<NoteCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string commandText = a.cf.bar();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
	}
}
