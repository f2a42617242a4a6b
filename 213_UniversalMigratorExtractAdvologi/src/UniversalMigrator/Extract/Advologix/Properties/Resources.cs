namespace UniversalMigrator.Extract.Advologix.Properties;

/// <summary>
/// The messages the agents name; the resource file is not in this repository.
/// </summary>
internal static class Resources
{
	public const string CustomObjectAgent_SchemaUnavailable = "No schema is available for the table ";
}
