/*
 * Immutable record of one invoice for a client and matter: its date, display number, billed fees,
 * hard costs, soft costs, taxes and a Billed total.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal record Invoice : LegacyRecord
{
    public required string ClientCode { get; init; }
    public required string MatterCode { get; init; }
    public required DateTime Date { get; init; }
    public required long Display_Number { get; init; }
    public required decimal Billed_Fees { get; init; }
    public required decimal Billed_HardCosts { get; init; }
    public required decimal Billed_SoftCosts { get; init; }
    public required decimal Billed_Taxes { get; init; }
    public required decimal Billed { get; init; }

    /// <summary>
    /// The debugger text adds the display number to the base display's data section and shows the
    /// Billed total as the postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{nameof(Display_Number)} = {this.Display_Number}").Postfix.Add(this.Billed);
    }
}
