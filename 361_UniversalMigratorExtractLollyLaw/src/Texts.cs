namespace UniversalMigrator.Extract.LollyLaw.Agents;

/// <summary>
/// The dash that stands for an activity without a title.
/// </summary>
internal static class Em_Dash
{
	public const string Em_Dash__ = "\u2014";
}

/// <summary>
/// Fallback texts of the agents.
/// </summary>
internal static class Utilities
{
	/// <summary>
	/// What a value the service left out becomes: blank, so a missing name or description stays
	/// empty rather than a made-up text.
	/// </summary>
	public const string NotSet = "";
}
