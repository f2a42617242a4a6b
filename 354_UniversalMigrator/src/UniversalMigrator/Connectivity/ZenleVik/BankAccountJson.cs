/*
 * Immutable record holding a bank account's name and account type, built on the DisplayRecord
 * base.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.Text.Json.JsonSerializer;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record BankAccountJson : DisplayRecord
{
    public string Name { get; init; }
    public string Account_Type { get; init; }
}
