/*
 * Reads contacts' e-mail addresses from the GoldMine database. ListAsync hands LegacyParser the
 * connection, the ContactEmailAddress query and Parser, and Parser turns each row into a record
 * holding the row's id, the owning contact's id and the address text from the value column.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.GoldMine.Legacy;

/// <summary>
/// An e-mail address of a contact.
/// </summary>
internal record ContactEmailAddress : LegacyRecord<string>
{
	public required string ContactId { get; init; }
	public required string Value { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(ContactId).Data.Add(Value);

	private static ContactEmailAddress Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.RecordId(),
		ContactId = Context.ContactId(),
		Value = Context.TryParseString(Columns.ContactEmailAddress_Value, true)!,
	};

	public static IAsyncEnumerable<ContactEmailAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.ContactEmailAddress, Token);
}
