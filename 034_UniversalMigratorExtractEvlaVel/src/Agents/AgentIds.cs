using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EvlaVel.Agents;

internal static partial class Agent
{
	/// <summary>
	/// A new id of its own, for a row that carries none (see Frame.RandomId).
	/// </summary>
	public static string CreateId() => Frame.RandomId();
}

/// <summary>
/// Identifiers that the program makes for itself.
/// </summary>
internal static class MigratorStatics
{
	/// <summary>
	/// A new identifier, unique to this run.
	/// </summary>
	public static Guid NewLocalIdentifier() => Guid.NewGuid();
}
