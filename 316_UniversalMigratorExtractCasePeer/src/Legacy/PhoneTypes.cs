/*
 * Maps a phone type string, ignoring case, to PhoneType; null or unrecognized input yields
 * Unknown.
 */
namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal static class PhoneTypes
{
	public static PhoneType Parse(string? Input)
	{
		return
			Input?.ToUpperInvariant() switch
			{
				"FAX" => PhoneType.Fax,
				"WORK" => PhoneType.Work,
				"CELL" => PhoneType.Cell,
				_ => PhoneType.Unknown,
			};
	}
}
