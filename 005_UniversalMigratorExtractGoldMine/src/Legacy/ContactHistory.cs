using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.GoldMine.Legacy;

/// <summary>
/// A history entry of a contact: what was done with it, on which day, by whom.
/// </summary>
internal record ContactHistory : LegacyRecord<string>
{
	public required string ContactId { get; init; }
	public required DateTime Date { get; init; }
	public required string Content { get; init; }
	public required string ContentType { get; init; }
	public required DateTime Created_At { get; init; }
	public required DateTime Updated_At { get; init; }
	public required string Created_By { get; init; }
	public required string Updated_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(ContactId).Data.Add(Content);

	/// <summary>
	/// The columns are read through the shared column readers and their default names; the day
	/// of the entry has a column of its own.
	/// </summary>
	private static ContactHistory Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.RecordId(),
		ContactId = Context.ContactId(),
		Date = Context.TryParseDateTime(Columns.ContactHistory_Date),
		Content = Context.ContentString(),
		ContentType = Context.ContentType(),
		Created_At = Context.CreatedOn(),
		Updated_At = Context.LastDate(),
		Created_By = Context.CreateBy(),
		Updated_By = Context.LastUser(),
	};

	public static IAsyncEnumerable<ContactHistory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.ContactHistory, Token);
}
