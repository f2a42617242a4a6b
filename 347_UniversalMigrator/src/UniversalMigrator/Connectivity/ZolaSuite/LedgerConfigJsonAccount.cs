/*
 * Describes one ledger account from the configuration payload, with its trust and undeposited
 * flags, and shows its name, type and bank name in the debugger display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record LedgerConfigJsonAccount : JsonRecord<long>
{
    public string? AccountType { get; init; }

    public string? BankName { get; init; }

    public string? Name { get; init; }

    public bool IsTrust { get; init; }

    public bool IsUndeposited { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name)
        .Type.Add(AccountType)
        .Postfix.Add(BankName);
}
