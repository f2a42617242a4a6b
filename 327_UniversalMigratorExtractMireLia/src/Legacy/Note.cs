using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// One note line of a matter or a document: the table names which kind of row it belongs to, and
/// the parent id which row.
/// </summary>
internal record Note : LegacyRecord<(string TableName, string Name, long Parent_Id, long Sequence)>
{
	public required string TableName { get; init; }
	public required long Parent_Id { get; init; }
	public required string? Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(TableName).Data.Add(Description);

	private static Note Parser(DataReaderParserContext Context)
	{
		var TableName = Context.TryParseString(NoteFieldNames.TableName, true) ?? string.Empty;
		var Parent_Id = Context.TryParseLong(NoteFieldNames.Parent_Id);

		return new()
		{
			Id = (TableName, Context.TryParseString(NoteFieldNames.Name, true) ?? string.Empty, Parent_Id, Context.TryParseLong(NoteFieldNames.Sequence)),
			TableName = TableName,
			Parent_Id = Parent_Id,
			Description = Context.TryParseString(NoteFieldNames.Description),
		};
	}

	public static IAsyncEnumerable<Note> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync<Note>(ConnectionString, ConnectionType, Parser, $"SELECT * FROM {TableNames.Note}", Token);
}
