using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy;

internal class MemoCache : LegacyDatabaseDictionary<LegacyDatabase, long, Memo>
{
}

/// <summary>
/// One memo: a long text kept apart from the row it belongs to, found by that row's table, the
/// memo's name and the row's id.
/// </summary>
internal partial record Memo : LegacyRecord<long>
{
	public required string TableName { get; init; }
	public required string Name { get; init; }
	public required long Parent_Id { get; init; }
	public required string Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(TableName).Data.Add(Name);

	private static Memo Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(MemoFieldNames.Id),
		TableName = Context.TryParseString(MemoFieldNames.TableName, true) ?? string.Empty,
		Name = Context.TryParseString(MemoFieldNames.Name, true) ?? string.Empty,
		Parent_Id = Context.TryParseLong(MemoFieldNames.Parent_Id),
		Description = Context.TryParseString(MemoFieldNames.Description) ?? string.Empty,
	};

	public static IAsyncEnumerable<Memo> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync<Memo>(ConnectionString, ConnectionType, Parser, $"SELECT * FROM {TableNames.Memo}", Token);
}

internal partial record Memo
{
	/// <summary>
	/// The memo's text.
	/// </summary>
	public string Contents => Description;
}
