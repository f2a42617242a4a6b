/*
 * Maps a one-letter column type code, compared case-insensitively, to a ColumnConfigurationType.
 * For example, "m" and "M" both give Text_Area, while null, an empty string or any other letter
 * gives Unknown.
 */
#nullable enable

namespace UniversalMigrator.Extract.Abacus.Legacy;

internal static class ColumnConfigurationTypes
{
	public static ColumnConfigurationType Parse(string? Input) => Input?.ToUpperInvariant() switch
	{
		"A" => ColumnConfigurationType.Integer,
		"C" => ColumnConfigurationType.Text_Line,
		"D" => ColumnConfigurationType.Date,
		"I" => ColumnConfigurationType.NullableInteger,
		"L" => ColumnConfigurationType.Boolean,
		"M" => ColumnConfigurationType.Text_Area,
		"N" => ColumnConfigurationType.Number,
		_ => ColumnConfigurationType.Unknown
	};
}
