namespace UniversalMigrator.Storage;

/// <summary>
/// Kinds of a ledger line. Each ends the id of its line under its transaction, so renaming one
/// changes the ids of lines that were already migrated.
/// </summary>
public static class GlActivityPacketKinds
{
	public static string Payment { get; } = nameof(Payment);

	public static string Funds { get; } = nameof(Funds);

	public static string Reversal { get; } = nameof(Reversal);
}
