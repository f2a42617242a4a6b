/*
 * Holds an insurance policy's kind, with its claim limits and claim reference code kept as plain
 * text.
 */
namespace UniversalMigrator.Storage;

public class InsurancePolicyPacket
	: CategoryPacket
	, IKind<string>
{
	public string Kind { get; set; } = string.Empty;
	public string Claim_Limits { get; set; } = string.Empty;
	public string Claim_ReferenceCode { get; set; } = string.Empty;
}
