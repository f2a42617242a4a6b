/*
 * Holds one bank account record read from JSON and keyed by a string. Debugger output shows its
 * numeric account type and its display name.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;

public record BankAccountJson : JsonRecord<string>
{
    public string AccountId { get; init; }
    public string BankName { get; init; }
    public string BranchNumber { get; init; }
    public string AccountNumber { get; init; }
    public string AccountName { get; init; }
    public string Location { get; init; }
    public string DisplayName { get; init; }
    public bool IsInactive { get; init; }
    /// <summary>
    /// Raw numeric kind: BankAccountJsonAccountTypes.Parse maps 0, 1 and 2 to named kinds and
    /// anything else to Unknown.
    /// </summary>
    public long AccountType { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(AccountType).Data.Add(DisplayName);
    }
}
