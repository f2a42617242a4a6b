/*
 * Loads picklist entries from the legacy database, each with a type, code, culture and texts.
 * ListAsync sends the SelectUserTypes statement, together with the private Parser, to
 * LegacyParser, which turns each returned row into one record.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record PicklistItem : LegacyRecord<long>
{
	public required string Type { get; init; }
	public required string Code { get; init; }
	public required string Culture { get; init; }
	public required string Subject { get; init; }
	public required string HelpText { get; init; }
	public required string Description { get; init; }

	/// <summary>
	/// Adds the type and subject to the base display, so entries from different lists can be told
	/// apart in the debugger.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Subject);

	/// <summary>
	/// Culture is read from each row as a string. It is not filled in from the Cultures default
	/// here.
	/// </summary>
	private static PicklistItem Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(DataRecordFieldNames.Picklist__Id),
			Type = Context.TryParseString(DataRecordFieldNames.Picklist__Type),
			Code = Context.TryParseString(DataRecordFieldNames.Picklist__Code),
			Culture = Context.TryParseString(DataRecordFieldNames.Picklist__Culture),
			Subject = Context.TryParseString(DataRecordFieldNames.Picklist__Subject),
			HelpText = Context.TryParseString(DataRecordFieldNames.Picklist__HelpText),
			Description = Context.TryParseString(DataRecordFieldNames.Picklist__Description)
		};

	public static IAsyncEnumerable<PicklistItem> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		var SQL = SQLStatements.SelectUserTypes;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
