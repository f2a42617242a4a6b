/*
 * Reads the value out of a custom field value record, either from the typed slot that a field name
 * selects or from the first filled slot.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public static class LawSuitCustomFieldValueJsonExtensions
{
	public static object? GetValue(this LawSuitCustomFieldValueJson? This, CustomFieldTypeJsonFieldName? Field)
	{
		// A selected slot that is null returns null and does not fall back to the other slots.
		if (Field.HasValue)
		{
			switch (Field.GetValueOrDefault())
			{
				case CustomFieldTypeJsonFieldName.BoolVal:
					return This?.BoolVal;
				case CustomFieldTypeJsonFieldName.DecimalVal:
					return This?.DecimalVal;
				case CustomFieldTypeJsonFieldName.DateTimeVal:
					return This?.DateTimeVal;
				case CustomFieldTypeJsonFieldName.StringVal:
					return This?.StringVal;
			}
		}
		// Reached when Field is null or names none of the cases above.
		return This?.GetValue();
	}

	public static object? GetValue(this LawSuitCustomFieldValueJson? This)
	{
		// Slots are checked in the order bool, decimal, date, string, so the first one that
		// WhereIsNotNull keeps wins.
		return (from Item in new object?[4] { This?.BoolVal, This?.DecimalVal, This?.DateTimeVal, This?.StringVal }.WhereIsNotNull()
			select Item).FirstOrDefault();
	}
}
