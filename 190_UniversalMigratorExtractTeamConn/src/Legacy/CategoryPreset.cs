using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

/// <summary>
/// A category pick-list row; its category type says which kind of record (calendar entry, contact,
/// project, task) the category is for.
/// </summary>
internal record CategoryPreset : LegacyRecord<long>
{
	public required bool IsActive { get; init; }
	public required long? VersionId { get; init; }
	public required long? DisplayOrder { get; init; }
	public required string? Subject { get; init; }
	public required long? Parent_Id { get; init; }
	public required long? CategoryType_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	/// <summary>
	/// Maps one pick-list row, from the shared List_ columns as CountryPreset does, and the type it
	/// belongs to.
	/// </summary>
	private static CategoryPreset Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(Sql.List_CategoryPreset_Id),
		IsActive = Context.IsActive(Sql.List_IsActive),
		VersionId = Context.VersionId(Sql.List_VersionId),
		DisplayOrder = Context.DisplayOrder(Sql.List_DisplayOrder),
		Parent_Id = Context.Parent_Id(Sql.List_Parent_Id),
		Subject = Context.Name(Sql.List_Name),
		CategoryType_Id = Context.TryParseLong(Sql.List_CategoryType_Id),
	};

	public static IAsyncEnumerable<CategoryPreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.CategoryPresetSelect, Token);
}
