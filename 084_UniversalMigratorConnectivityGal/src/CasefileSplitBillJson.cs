/*
 * Immutable record for one split-bill entry on a case file, pairing a contact with a fee, a
 * minimum, a maximum and a percent.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public record CasefileSplitBillJson : DisplayRecord
{
    public string CasefileSplitBillId { get; init; } = default!;
    public string ContactId { get; init; } = default!;
    public decimal Fee { get; init; }
    public decimal MaxFee { get; init; }
    public decimal MinFee { get; init; }
    public decimal Percent { get; init; }
}
