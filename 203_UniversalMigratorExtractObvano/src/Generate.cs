namespace UniversalMigrator.Extract.Obvano.Agents;

/// <summary>
/// The value the agents put where the service sends none.
/// </summary>
internal static class Generate
{
	/// <summary>
	/// A blank value: a missing matter then leaves an activity to its client (the agents pick the
	/// first non-blank of the two), and a missing email or password stays empty.
	/// </summary>
	public static string Id() => string.Empty;
}
