/*
 * Models a folder tied to a contact; ListAsync runs the AgRequest select statements through
 * LegacyParser, and Parser maps each row to a folder with its contact, parent and name.
 */
using System.Diagnostics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record DocumentFolder_ForContact : DocumentFolder
{
	public required Int64 ContactId { get; init; }

	#region Debugger

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	#endregion

	#region Static methods

	private static DocumentFolder_ForContact Parser(DataReaderParserContext Context)
	{
		// The id is read from the AgColumn.__SyntheticId column, not from an __Id column as the
		// file parsers do, and the contact id comes from the context's ClientId helper.
		return new()
		{
			Id = Context.TryParseLong(AgColumn.__SyntheticId),

			ContactId = Context.ClientId(),
			ParentId = Context.ParentId(),
			Subject = Context.Name(),
		};
	}

	public static IAsyncEnumerable<DocumentFolder_ForContact> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SelectStatements = AgRequest.SelectStatements;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectStatements, Token);
	}

	#endregion
}
