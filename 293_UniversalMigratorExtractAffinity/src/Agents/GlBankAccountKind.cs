using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents;

/// <summary>
/// The ledger bank account kinds under the names that the bank account agent uses; each stands
/// for the storage's own kind.
/// </summary>
internal static class GlBankAccountKind
{
	public const string StockBankAccount_Savings_Canonical = GlBankAccountPacketKinds.Savings;
	public const string StockBankAccount_Trust_Canonical = GlBankAccountPacketKinds.Trust;
	public const string StockBankAccount_Unknown_Canonical = GlBankAccountPacketKinds.Unknown;
}
