namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal static class PacketKind
{
	/// <summary>
	/// The bank-account kinds under the names that the bank-account agent uses.
	/// </summary>
	public const string GlBankAccountTrust = UniversalMigrator.Storage.GlBankAccountPacketKinds.Trust;
	public const string GlBankAccountOperating = UniversalMigrator.Storage.GlBankAccountPacketKinds.Operating;
}

internal static class GlActivityKind
{
	/// <summary>
	/// The ledger-line kind of a matter's trust balance; its text is not in this repository, so it gives
	/// its own name.
	/// </summary>
	public static string TrustBalance { get; } = nameof(TrustBalance);
}
