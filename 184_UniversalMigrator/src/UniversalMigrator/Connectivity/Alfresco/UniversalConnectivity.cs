namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// Texts shown in messages.
/// </summary>
internal static class UniversalConnectivity
{
	/// <summary>Stands for a missing value.</summary>
	public const string Null = "null";
}
