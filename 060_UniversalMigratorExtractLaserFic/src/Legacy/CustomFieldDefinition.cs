using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

// The CustomFieldDefinitionKind enum stands in LaserFicheConstants.cs.

/// <summary>
/// Describes the kind of custom field.
/// </summary>
internal static class CustomFieldDefinitionKinds
{
	/// <summary>
	/// Converts the raw storage type to a parsed value.
	/// </summary>
	/// <param name="Input">The input.</param>
	/// <returns>The parsed value.</returns>
	public static CustomFieldDefinitionKind Parse(string? Input) => Input?.ToUpperInvariant() switch
	{
		"A" => CustomFieldDefinitionKind.DateTime,
		"B" => CustomFieldDefinitionKind.Data,
		"D" => CustomFieldDefinitionKind.Date,
		"H" => CustomFieldDefinitionKind.Integer,
		"I" => CustomFieldDefinitionKind.Integer_Long,
		"L" => CustomFieldDefinitionKind.Preset,
		"N" => CustomFieldDefinitionKind.Number,
		"S" => CustomFieldDefinitionKind.Text,
		"T" => CustomFieldDefinitionKind.Time,
		_ => CustomFieldDefinitionKind.Unknown,
	};
}

/// <summary>
/// Represents a definition from the <c>CustomFieldDef</c> table.
/// </summary>
internal record CustomFieldDefinition : LegacyRecord<long>
{
	/// <summary>
	/// Gets the name of the field.
	/// </summary>
	public required string Name { get; init; }

	/// <summary>
	/// Gets the description of the field.
	/// </summary>
	public required string Description { get; init; }

	/// <summary>
	/// Gets the display name of the field.
	/// </summary>
	public required string DisplayName { get; init; }

	/// <summary>
	/// Gets the kind of the field.
	/// </summary>
	public required CustomFieldDefinitionKind Kind { get; init; }

	/// <summary>
	/// Gets the custom text length.
	/// </summary>
	public required long TextLength { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(this.Name);

	/// <summary>
	/// The text columns are trimmed of trailing whitespace and forced non-null with the
	/// null-forgiving operator; a null database value would still reach these required string
	/// properties.
	/// </summary>
	private static CustomFieldDefinition Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong("CustomFieldDefID"),
			Name = Context.TryParseString("Name", Trim: true)!,
			Description = Context.TryParseString("Description", Trim: true)!,
			DisplayName = Context.TryParseString("DisplayName", Trim: true)!,
			Kind = CustomFieldDefinitionKinds.Parse(Context.TryParseString("Kind", Trim: true)!),
			TextLength = Context.TryParseLong("CustomTextLength"),
		};

	/// <summary>
	/// Lists the definitions of the table.
	/// </summary>
	public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Every column listed here is read by the parser; adding a property means adding its
		// column here too.
		var Sql = @"SELECT
	[CustomFieldDefID],
	[Name],
	[Description],
	[DisplayName],
	[Kind],
	[CustomTextLength]
FROM [dbo].[CustomFieldDef]";

		// Enumeration is lazy, and cancellation is passed through to the shared reader.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
	}
}
