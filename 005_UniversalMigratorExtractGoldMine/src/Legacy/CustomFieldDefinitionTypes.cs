/*
 * Maps GoldMine field-type codes to CustomFieldDefinitionType, comparing case-insensitively.
 */
namespace UniversalMigrator.Extract.GoldMine.Legacy {
	internal static class CustomFieldDefinitionTypes {

		/// <summary>
		/// Null or unrecognised input, such as "X", yields Unknown; "d" maps to Date.
		/// </summary>
		public static CustomFieldDefinitionType Parse(string Input) => Input?.ToUpperInvariant() switch {
			"NUMBER"	=> CustomFieldDefinitionType.Number,
			"T"			=> CustomFieldDefinitionType.TextLine,
			"M"			=> CustomFieldDefinitionType.TextArea,
			"D"			=> CustomFieldDefinitionType.Date,
			_			=> CustomFieldDefinitionType.Unknown
		};
	}
}
