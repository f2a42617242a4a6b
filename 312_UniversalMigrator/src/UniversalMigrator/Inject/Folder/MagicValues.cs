namespace UniversalMigrator.Inject.Folder;

public static class MagicValues
{
	/// <summary>
	/// The folder name written where a value is missing, the same as <see cref="PathTemplates.Unknown"/>.
	/// </summary>
	public static string Unknown => PathTemplates.Unknown;
}
