/*
 * Checks that CustomFieldValueJson.GetValue reads a value as its field type says: ValueOf wraps
 * the value text in a minimal field JSON, deserializes it and returns GetValue's result.
 */
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Tests.ConnectivityClioGrow;

public class CustomFieldValueJsonTests
{
	private static object? ValueOf(string FieldType, string Value) => ConfiguredJsonSerializers.Default.Deserialize<CustomFieldValueJson>(
		$$"""
		{"value": {{Value}}, "lex_custom": {"field_type": "{{FieldType}}", "name": "F", "kind": "Contact", "clio_field": false,
		 "clio_field_id": null, "default": false, "dropdown_options": []} }
		""")!.GetValue();

	[Fact]
	public void GetValue_ReadsTheTextAsTheFieldTypeSays()
	{
		Assert.Equal(new DateTime(2024, 5, 1), ValueOf("Date", "\"2024-05-01\""));
		// A comma decimal is read as the Money value 1234.5, but a single-line text field keeps
		// the same text unchanged.
		Assert.Equal(1234.5m, ValueOf("Money", "\"1234,50\""));
		Assert.Equal("1234,50", ValueOf("Single_Line_Text", "\"1234,50\""));
		Assert.Null(ValueOf("Date", "\"not a date\""));
		Assert.Equal(7m, ValueOf("Integer", "7"));
	}
}
