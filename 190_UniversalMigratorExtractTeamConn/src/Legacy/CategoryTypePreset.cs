/*
 * Reads category type rows as init-only records streamed asynchronously: ListAsync hands the
 * private row parser and the query named by Sql.CategoryTypePresetSelect to
 * LegacyParser.ListAsync, and the parser builds one record from each row's id, name and enum-typed
 * kind columns.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

/// <summary>
/// A category type row: the kind of record whose categories it groups.
/// </summary>
internal record CategoryTypePreset : LegacyRecord<long>
{
	public required string? Subject { get; init; }
	public required CategoryPresetType CategoryTypePresetType { get; init; }

	/// <summary>
	/// Appends this record's kind, then its subject, to what the base display already holds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(CategoryTypePresetType).Data.Add(Subject);

	private static CategoryTypePreset Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(Sql.List_CategoryTypePreset_Id),
		Subject = Context.Name(Sql.List_Name),
		CategoryTypePresetType = Context.TryParseEnum<CategoryPresetType>(Sql.List_CategoryTypePresetType),
	};

	/// <summary>
	/// Omitting Token passes CancellationToken.None, which can never be cancelled.
	/// </summary>
	public static IAsyncEnumerable<CategoryTypePreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.CategoryTypePresetSelect, Token);
}
