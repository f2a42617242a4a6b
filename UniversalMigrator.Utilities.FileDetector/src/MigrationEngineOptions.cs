// Not in the repository: the settings of the file detector, written from its desktop model (256):
// the project whose document file versions are inspected, which versions, and the inspector's depth.
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Utilities.FileDetector;

public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

	public Include_Inspector Include_Inspector { get; init; }

	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}

/// <summary>
/// Switches the inspector on; its value is the depth of the inspection.
/// </summary>
public record Include_Inspector : Include_Value<InspectorType>;
