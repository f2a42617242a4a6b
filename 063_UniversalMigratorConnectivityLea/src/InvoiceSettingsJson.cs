/*
 * Invoice settings: whether billing is fixed, and the fixed amount.
 */
namespace UniversalMigrator.Connectivity.Leap;

public record InvoiceSettingsJson : DisplayRecord
{
    public bool Fixed { get; init; }

    public decimal FixedAmount { get; init; }
}
