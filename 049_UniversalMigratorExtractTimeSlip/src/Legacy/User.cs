/*
 * Reads rows of the USER table into User records. Each row's initials and id are kept. The
 * nickname columns that are present and not blank are collected into EmailAddresses, in column
 * order.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

internal record User : LegacyRecord<long>
{
	public required string Initials { get; init; }
	// Stock TimeSlips uses NICKKNAME1, but who knows what would be used in NICKNAME2 or NICKNAME2
	public required ImmutableArray<string> EmailAddresses { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Initials);
	static User Parser(
		DataReaderParserContext Context)
	{
		// A column is read only if the reader reports it, so tables that lack some nickname
		// columns still parse. Blank values are skipped, so the array can be empty.
		var Fields = new[]
		{
			@"NICKNAME1",
			@"NICKNAME2",
			@"NICKNAME3",
			@"NICKNAME4",
		};
		var AvailableFields = new List<string>();
		foreach (var Field in Fields)
		{
			if (Context.ColumnNames.Contains(Field))
			{
				var Item = Context.TryParseString(Field);
				if (Item.IsNotBlank())
				{
					AvailableFields.Add(Item);
				}
			}
		}
		return new User
		{
			// ├ db.fields.txt
			// │├ i:RECORDID:Record ID
			Id = Context.TryParseRecordId(),
			// │└ ng:INITIALS:User Initials
			Initials = Context.TryParseString("INITIALS"),
			EmailAddresses = [.. AvailableFields],
		};
	}
	public static IAsyncEnumerable<User> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// ├ db.tables.txt
		// │└ User
		const string TableName = @"USER";
		// The same Parser runs on every row, and the records are streamed lazily as the caller
		// enumerates.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TableName, Token);
	}
}
