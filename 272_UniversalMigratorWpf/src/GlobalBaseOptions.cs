namespace UniversalMigrator.Wpf;

/// <summary>
/// Defaults shared by the migration data models.
/// </summary>
public static class GlobalBaseOptions
{
	/// <summary>
	/// Whether a record kind whose switch is set from here is included until the user clears it.
	/// </summary>
	public const bool Include = true;
}
