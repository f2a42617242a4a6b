namespace UniversalMigrator.Storage;

/// <summary>
/// Kinds of files that belong to no record, used as the names of the folders that hold them.
/// </summary>
public static class ArbitraryTextFileClassificationPacketKinds
{
	public static string Orphans => nameof(Orphans);

	public static string Unfiled => nameof(Unfiled);

	public static string SynthesizedEmails => nameof(SynthesizedEmails);
}
