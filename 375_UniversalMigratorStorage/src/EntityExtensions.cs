namespace UniversalMigrator.Storage;

public static class EntityExtensions
{
	/// <summary>
	/// The value of a text member that holds nothing.
	/// </summary>
	public static string Null => "";
}
