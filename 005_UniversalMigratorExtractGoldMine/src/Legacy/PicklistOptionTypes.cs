/*
 * Classifies a picklist label by its trimmed, upper-cased text minus the last character: " 10041 "
 * becomes "1004", giving Header; one-character input stays whole and gives Unknown.
 */
namespace UniversalMigrator.Extract.GoldMine.Legacy {
	internal static class PicklistOptionTypes {

		public static PicklistOptionType Parse(string Input) {
			string customFieldName = Input.ToUpperInvariant().Trim();

			if (customFieldName.Length > 1) {
				customFieldName = customFieldName[..^1];
			}

			return customFieldName.ToUpperInvariant() switch {
				"1004"		=> PicklistOptionType.Header,
				"1303888"	=> PicklistOptionType.Value,
				_			=> PicklistOptionType.Unknown
			};
		}
	}
}
