using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.GoldMine.Legacy;

/// <summary>
/// A note kept on a contact, with its content, who wrote it and when.
/// </summary>
internal record ContactNote : LegacyRecord<string>
{
	public required string ContactId { get; init; }
	public required string Content { get; init; }
	public required string ContentType { get; init; }
	public required DateTime Created_At { get; init; }
	public required DateTime Updated_At { get; init; }
	public required string Created_By { get; init; }
	public required string Updated_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(ContactId).Data.Add(Content);

	/// <summary>
	/// The columns are read through the shared column readers and their default names.
	/// </summary>
	private static ContactNote Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.RecordId(),
		ContactId = Context.ContactId(),
		Content = Context.ContentString(),
		ContentType = Context.ContentType(),
		Created_At = Context.CreatedOn(),
		Updated_At = Context.LastDate(),
		Created_By = Context.CreateBy(),
		Updated_By = Context.LastUser(),
	};

	public static IAsyncEnumerable<ContactNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.ContactNote, Token);
}
