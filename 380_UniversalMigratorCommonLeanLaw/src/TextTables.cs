// The text of these tables is not in this repository: the program's hidden resource strings and the
// ids of the matter custom fields that hold related parties. Each constant gives its own name, each
// accessor of the hidden string table gives empty text.

namespace App.Resources
{
	internal static class StringTable
	{
		public static string GetString9() => string.Empty;
	}
}

namespace UniversalMigrator.Common.LeanLaw
{
	public static partial class JsonHelpers
	{
		public const string MatterCustomField_RelatedAdverse_Id = nameof(MatterCustomField_RelatedAdverse_Id);
		public const string MatterCustomField_RelatedClients_Id = nameof(MatterCustomField_RelatedClients_Id);
	}
}
