/*
 * Any casing of "CONTACT" maps to Contact; anything else, null included, maps to Unknown.
 */
namespace UniversalMigrator.Extract.GoldMine.Legacy {
	internal static class CustomFieldParentTypes {

		public static CustomFieldParentType Parse(string Input) => Input?.ToUpperInvariant() switch {
			"CONTACT"	=> CustomFieldParentType.Contact,
			_			=> CustomFieldParentType.Unknown
		};
	}
}
