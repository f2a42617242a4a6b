namespace UniversalMigrator.Extract.Graph.Agents;

internal static class AgentConstants
{
	/// <summary>
	/// The words that begin the ids this module builds (see <see cref="Frame.PrefixId(string, string, string[])"/>).
	/// </summary>
	public static class KeyTokens
	{
		public const string Custom = "custom";
		public const string FieldDefinition = "fielddefinition";
		public const string DriveItem = "driveitem";
	}
}
