namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal static class DmsIdExtensions
{
	/// <summary>
	/// A name made into an id under its own prefix, so the same name always gives the same id.
	/// </summary>
	public static string ToDmId(this string Name)
		=> MigrationDbContextPrefixes.Dm.PrefixId(Name);

	public static string ToDmsId(this string Name)
		=> MigrationDbContextPrefixes.Dms.PrefixId(Name);
}
