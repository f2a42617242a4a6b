namespace UniversalMigrator.Extract.Time59.Agents;

/// <summary>
/// Id prefixes shared by the agents.
/// </summary>
internal static class Any
{
	/// <summary>
	/// Prefix of the contact note ids, which keeps them apart from the matter note ids in the same
	/// table.
	/// </summary>
	public static string IntermediateStateIdPrefix { get; } = nameof(IntermediateStateIdPrefix);
}
