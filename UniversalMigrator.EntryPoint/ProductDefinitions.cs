using Framework.Products;

namespace UniversalMigrator.EntryPoint;

/// <summary>
/// The product the editions start from; each edition changes only its long name.
/// </summary>
public static class ProductDefinitions
{
	/// <summary>
	/// Stamped with the framework's build date and version. The repository holds no telemetry
	/// connection string: telemetry goes where the machine's APPLICATIONINSIGHTS_CONNECTION_STRING
	/// points, and is off without it.
	/// </summary>
	public static ProductDefinition Default { get; } = ProductDefinition.Default with
	{
		ShortName = "UniversalMigrator",
		LongName = "Universal Migrator",
		TelemetryConnectionString = Environment.GetEnvironmentVariable("APPLICATIONINSIGHTS_CONNECTION_STRING") ?? "",
	};

	/// <summary>
	/// Default without telemetry: a blank connection string, so the launcher adds no telemetry.
	/// </summary>
	public static ProductDefinition NoTelemetry { get; } = Default with { TelemetryConnectionString = "" };
}
