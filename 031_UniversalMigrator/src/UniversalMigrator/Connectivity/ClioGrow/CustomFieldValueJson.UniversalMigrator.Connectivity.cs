/*
 * Holds one custom field's raw JSON value beside its definition, and GetValue turns that value
 * into a plain value, using the definition's field type to decide how a string is read.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

using System;
using System.Text.Json;

/// <summary>
/// Represents the JSON data type 'CustomFieldValueJson'.
/// </summary>
public record CustomFieldValueJson : JsonBase
{
	public CustomFieldDefinitionJson Lex_Custom { get; init; }

	public object? Value { get; init; }

	public object? GetValue()
	{
		object? Result = null;

		// Only a JsonElement is converted; any other Value, including null, gives null. Numbers
		// come back as decimal, and for a money field a comma becomes a dot before parsing, so
		// "12,50" is read as "12.50".
		if (Value is JsonElement Element)
		{
			Result = Element.ValueKind switch
			{
				JsonValueKind.String when Lex_Custom?.Field_Type == CustomFieldDefinitionFieldType.Date
					=> Element.GetString()!.Parse().AsDateTime().TryGetValue(),
				JsonValueKind.String when Lex_Custom?.Field_Type == CustomFieldDefinitionFieldType.Money
					=> Element.GetString()?.Replace(",", ".", StringComparison.InvariantCultureIgnoreCase)?.Parse().AsDecimal().TryGetValue(),
				JsonValueKind.String
					=> Element.GetString(),
				JsonValueKind.Number
					=> Element.GetDecimal(),
				JsonValueKind.True
					=> true,
				JsonValueKind.False
					=> false,
				JsonValueKind.Null
					=> null,
				_
					=> null,
			};
		}

		return Result;
	}
}
