using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

/// <summary>
/// The values the agents put where the source leaves a reference out; no part holds this class.
/// </summary>
internal static class CommonHelpers
{
	/// <summary>
	/// The id of the unknown record that a missing matter, category, item or user points at.
	/// </summary>
	public static string Unknown => VirtualRecords.UNKNOWN_ID;
}

/// <summary>
/// The infixes that keep the ids of a contact's phone numbers apart.
/// </summary>
internal static class KnownPacketFrameInfixes
{
	public const string Home = nameof(Home);
	public const string Mobile = nameof(Mobile);
	public const string Work = nameof(Work);
	public const string Fax = nameof(Fax);
}

/// <summary>
/// The id that a record falls back to when its source names none; a frame with it is not valid.
/// </summary>
internal static class Id
{
	public static string None => string.Empty;
}
