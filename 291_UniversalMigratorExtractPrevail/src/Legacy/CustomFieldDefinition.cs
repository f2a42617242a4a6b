/*
 * Maps legacy custom-field rows into CustomFieldDefinition records. Two static helpers turn raw
 * text codes into enum values: the parent type by exact match and the field type by prefix. Parser
 * reads one row through DataReaderParserContext and calls those helpers. ListAsync hands Parser
 * and the CUSTOM table name to LegacyParser.ListAsync and returns the resulting sequence.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal static class CustomFieldDefinitionParentTypes
{
	/// <summary>
	/// Upper-cases the input before an exact match, so "contact" also gives Contact. A null input
	/// stays null through ?. and, like any other unmatched text, falls to Unknown.
	/// </summary>
	public static CustomFieldDefinitionParentType Parse(string? Input) =>
		Input?.ToUpperInvariant() switch
		{
			"CONTACT" => CustomFieldDefinitionParentType.Contact,
			"MATTER" => CustomFieldDefinitionParentType.Matter,
			_ => CustomFieldDefinitionParentType.Unknown
		};
}

internal static class CustomFieldDefinitionTypes
{
	public static string Text { get; } = "TEXT";
	public static string Memo { get; } = "MEMO";
	public static string CaseNumber { get; } = "CASENUMBER";
	public static string Date { get; } = "DATE";
	public static string Time { get; } = "TIME";
	public static string Logical { get; } = "LOGICAL";
	public static string Number { get; } = "NUMBER";

	public static CustomFieldDefinitionType Parse(string? Input)
	{
		CustomFieldDefinitionType ReturnValue = CustomFieldDefinitionType.Unknown;
		var Vector = (Input?.ToUpperInvariant()).Coalesce();

		// Checks prefixes in this array order and keeps the first hit, so the order matters:
		// "DATETIME" matches Date before Time is tried, and "NUMBERX" gives Number. If nothing
		// matches, ReturnValue stays Unknown.
		foreach (var (Match, OutValue) in new[]
		{
			(Text, CustomFieldDefinitionType.Text),
			(Memo, CustomFieldDefinitionType.Memo),
			(CaseNumber, CustomFieldDefinitionType.CaseNumber),
			(Date, CustomFieldDefinitionType.Date),
			(Time, CustomFieldDefinitionType.Time),
			(Logical, CustomFieldDefinitionType.Logical),
			(Number, CustomFieldDefinitionType.Number)
		})
			if (Vector.StartsWith(Match, StringComparison.InvariantCultureIgnoreCase))
			{
				ReturnValue = OutValue;
				break;
			}

		return ReturnValue;
	}
}

// ReSharper disable IdentifierTypo
internal record CustomFieldDefinition : LegacyRecord<string>
{
	public required CustomFieldDefinitionParentType ParentType { get; init; }
	public required string ParentCategory { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }
	public required string Field { get; init; }
	public required bool IsRequired { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(ParentType)
			.Data.Add(Subject)
			.Postfix.Add(Field);
	}

	// ReSharper restore IdentifierTypo
	private static CustomFieldDefinition Parser(DataReaderParserContext Context)
	{
		// ReSharper disable once IdentifierTypo
		// ReSharper disable once StringLiteralTypo
		var Field = Context.TryParseString("ENTRYNO");

		// The Id comes from TryParseId, while Field holds the ENTRYNO value read above. The
		// MAINFILE text is resolved through the parent-type parser.
		return new CustomFieldDefinition
		{
			Id = Context.TryParseId(),
			ParentType = CustomFieldDefinitionParentTypes.Parse(Context.TryParseString("MAINFILE")),
			ParentCategory = Context.TryParseString("CATEGORY"),
			Subject = Context.TryParseString("ENTRYLABEL"),
			Description = Context.TryParseString("ENTRYDESC"),
			Field = Field,
			IsRequired = Context.TryParseBool("REQUIRED")
		};
	}

	public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// ReSharper disable once StringLiteralTypo
		var SqlTable = "CUSTOM";

		// Passes Parser and the CUSTOM table name to LegacyParser and returns its sequence as is.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlTable, Token);
	}
}
