using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// Represents an entry from the <c>CustomFieldCategoryEntry</c> table.
/// </summary>
internal record CustomFieldCategoryEntry : LegacyRecord<(long CustomFieldCategoryId, long CustomFieldId)>
{
	/// <summary>
	/// Gets the custom field category ID.
	/// </summary>
	public required long CustomFieldCategoryId { get; init; }

	/// <summary>
	/// Gets the custom field ID.
	/// </summary>
	public required long CustomFieldId { get; init; }

	/// <summary>
	/// Gets the display order.
	/// </summary>
	public required long DisplayOrder { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// The identity is the pair of category and field, so one field may sit in several categories
	/// and a category holds many fields; the same two columns are read again for the typed
	/// properties.
	/// </summary>
	private static CustomFieldCategoryEntry Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = (Context.TryParseLong("CustomFieldCategoryID"), Context.TryParseLong("CustomFieldID")),
			CustomFieldCategoryId = Context.TryParseLong("CustomFieldCategoryID"),
			CustomFieldId = Context.TryParseLong("CustomFieldID"),
			DisplayOrder = Context.TryParseLong("DisplayOrder"),
		};

	/// <summary>
	/// Lists the entries of the table.
	/// </summary>
	public static IAsyncEnumerable<CustomFieldCategoryEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Column names here must match the names the parser reads; a renamed or dropped column
		// breaks parsing of every row.
		var Sql = @"SELECT
	[CustomFieldCategoryID],
	[CustomFieldID],
	[DisplayOrder]
FROM [dbo].[CustomFieldCategoryEntry]";

		// Rows are streamed as they are read, so nothing is queried until the caller starts
		// enumerating.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
	}
}
