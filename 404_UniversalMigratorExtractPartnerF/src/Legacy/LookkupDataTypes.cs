/*
 * Maps a legacy type name to LookkupDataType case-insensitively: INTEGER gives Int, VARCHAR gives
 * String, and anything else gives Unknown.
 */
using LegacyDataTypes=UniversalMigrator.Extract.PartnerForWindows.Legacy.LookkupDataType;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal static class LookkupDataTypes
{
	public static LegacyDataTypes Parse(string Value)
	{
		var x=Value.ToUpperInvariant();

		return	x=="INTEGER"	?LegacyDataTypes.Int	:
				x=="VARCHAR"	?LegacyDataTypes.String	:
			LegacyDataTypes.Unknown;
	}
}
