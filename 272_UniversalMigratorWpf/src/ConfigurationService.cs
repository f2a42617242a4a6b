using UniversalMigrator.Agents;

namespace UniversalMigrator.Wpf;

/// <summary>
/// The engine settings the migration data models start from.
/// </summary>
public static class ConfigurationService
{
	/// <summary>
	/// The number of records the engine saves at a time.
	/// </summary>
	public static int BatchSize => DataflowExtractorAgent.SaveBatchSize;
}
