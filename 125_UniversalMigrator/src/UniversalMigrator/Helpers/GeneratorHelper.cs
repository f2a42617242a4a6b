namespace UniversalMigrator.Helpers;

/// <summary>
/// Makes ids for records that the service sends without one.
/// </summary>
internal static class GeneratorHelper
{
	/// <summary>
	/// A new id on each read.
	/// </summary>
	public static string Id => Guid.NewGuid().ToString();
}
