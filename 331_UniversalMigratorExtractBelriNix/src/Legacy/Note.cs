/*
 * Loads the legacy notes table as Note records through LegacyParser.ListAsync, with Parser mapping
 * each row's columns. Each note carries two polymorphic references, Parent and Container. Each is
 * built from a table-name column paired with an id column, so a note can refer to rows in
 * different tables.
 */
using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal record Note : PolymorphicRecord
{
	public required DateTime Date { get; init; }
	public required string Category { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }
	public required string UserId { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required string Updated_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Description);

	/// <summary>
	/// Id is read with TryParseString rather than TryParseId. Date is a non-nullable DateTime
	/// looked up under date or [date], unlike the nullable Updated_At.
	/// </summary>
	private static Note Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseString("notes_id", true),
		Date = Context.TryParseDateTime("date", "[date]"),
		Category = Context.TryParseString("category", true),
		Subject = Context.TryParseString("subject", true),
		Description = Context.TryParseString("desc", true),
		UserId = Context.TryParseId("userid"),
		Parent = Context.PolymorphicId("parent_table", "parent_id"),
		Container = Context.PolymorphicId("container_table", "container_id"),
		Updated_At = Context.TryParseDateTime("timestamp", "timestmp").OldIsNull(default(DateTime?)),
		Updated_By = Context.TryParseId("updated_by"),
	};

	public static IAsyncEnumerable<Note> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Query = @"SELECT * FROM notes";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
