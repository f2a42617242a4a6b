namespace UniversalMigrator.Extract.PeltaVik.Agents;

internal static class Constants
{
	/// <summary>
	/// The id given to a group of rows without a key.
	/// </summary>
	public const string None = "";

	/// <summary>
	/// The marker in the id of the attribute export's root entry; entries whose id holds it are no
	/// folder of their own.
	/// </summary>
	public const string RootNev = "ROOT";
}
