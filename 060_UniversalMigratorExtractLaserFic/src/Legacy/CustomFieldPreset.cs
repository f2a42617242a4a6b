using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// Represents a preset from the <c>CustomFieldPreset</c> table.
/// </summary>
internal record CustomFieldPreset : LegacyRecord<(long CustomFieldDefinitionId, long
	DisplayOrder)>
{
	/// <summary>
	/// Gets the custom field definition ID.
	/// </summary>
	public required long CustomFieldDefinitionId { get; init; }

	/// <summary>
	/// Gets the display order.
	/// </summary>
	public required long DisplayOrder { get; init; }

	/// <summary>
	/// Gets the value.
	/// </summary>
	public required string Value { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(this.Value);

	/// <summary>
	/// A preset is keyed by its field definition and display order, so two presets of one field at
	/// the same order would share an identity.
	/// </summary>
	private static CustomFieldPreset Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = (Context.TryParseLong("CustomFieldDefID"), Context.TryParseLong("DisplayOrder")),
			CustomFieldDefinitionId = Context.TryParseLong("CustomFieldDefID"),
			DisplayOrder = Context.TryParseLong("DisplayOrder"),
			Value = Context.TryParseString("Value", Trim: true)!,
		};

	/// <summary>
	/// Lists the presets of the table.
	/// </summary>
	public static IAsyncEnumerable<CustomFieldPreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Rows come back in no stated order; callers wanting presets in display order must sort by
		// DisplayOrder.
		var Sql = @"SELECT
	[CustomFieldDefID],
	[DisplayOrder],
	[Value]
FROM [dbo].[CustomFieldPreset]";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
	}
}
