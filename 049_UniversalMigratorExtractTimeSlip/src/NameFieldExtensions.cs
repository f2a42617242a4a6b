/*
 * Reads one field of a Name record, returning an empty string when the record or the field is
 * null, or when the choice is not mapped here.
 */
using UniversalMigrator.Extract.TimeSlips.Legacy;

namespace UniversalMigrator.Extract.TimeSlips;

static class NameFieldExtensions
{
	public static string GetValue(this NameField This, Name Input)
	{
		return This switch
		{
			NameField.FullName => Input?.FullName ?? String.Empty,
			NameField.Nickname1 => Input?.Nickname1 ?? String.Empty,
			NameField.Nickname2 => Input?.Nickname2 ?? String.Empty,
			_ => String.Empty,
		};
	}
}
