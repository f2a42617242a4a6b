using NanoidDotNet;

namespace UniversalMigrator.Extract.LorraVex;

/// <summary>
/// What the agents share without a type of their own: a fresh id for a record that names none, and
/// the key that the notes they write are aggregated under (its text is not in this repository, so
/// it gives its own name).
/// </summary>
internal static class Agent
{
	public const string ToWrite = nameof(ToWrite);

	public static string GenerateUniqueId() => Nanoid.Generate();
}
