namespace UniversalMigrator.Extract.VFairs.Agents;

/// <summary>
/// Labels of the addresses that a record carries only one of; each is the address's subject and
/// the key of its id.
/// </summary>
internal static class CommonLabel
{
	public static string Email => nameof(Email);

	public static string Location => nameof(Location);
}
