namespace Preface;

/// <summary>
/// Fallback texts of the agents.
/// </summary>
internal static class String_
{
	/// <summary>
	/// What a missing value becomes: blank, so a missing title stays empty and a parent that is not
	/// found stays blank rather than pointing at a made-up record.
	/// </summary>
	public const string Unknown = "";
}
