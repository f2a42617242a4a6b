/*
 * Base record for requests scoped to a single environment id.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record EnvRequest : DisplayRecord {

	/// <summary>
	/// Remains null unless an object initializer sets it.
	/// </summary>
	public string EnvId { get; init; } = default!;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(EnvId);
}
