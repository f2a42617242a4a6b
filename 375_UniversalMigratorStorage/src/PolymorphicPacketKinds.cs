namespace UniversalMigrator.Storage;

/// <summary>
/// Kinds of records, used as folder names.
/// </summary>
public static class PolymorphicPacketKinds
{
	public static string Email => nameof(Email);

	public static string Invoice => nameof(Invoice);
}
