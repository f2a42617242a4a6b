using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

[HelpfulSerialization]
public record InterestBearingDepositResponseJson : JsonRecord
{
    public string?     MatterId { get; init; } = default!;
    public ImmutableArray<InterestBearingDepositJsonAccount>?     InvestmentAccountList { get; init; } = default!;
    public ImmutableArray<InterestBearingDepositJsonTransaction>?     InvestmentTransactionList { get; init; } = default!;
}

[HelpfulSerialization]
public record InterestBearingDepositJsonAccount : JsonRecord<string>
{
#if VERSION_2020 || VERSION_2021 || VERSION_2022 || VERSION_2023 || VERSION_2024
    public InterestBearingDepositJsonAccount() { }
#endif

    [JsonPropertyName("BankAccountGUID")]
    public override string Id
    {
        get => base.Id;
        init => base.Id = value;
    }
    public long     AccountUsage { get; init; } = default!;
    public string?  InstituteName { get; init; } = default!;
    public string?  AccountNumber { get; init; } = default!;
    public string?  AccountName { get; init; } = default!;
    public DateTime?  DateOpened { get; init; } = default!;
    public bool     Deleted { get; init; } = default!;
    public bool     AccountClosed { get; init; } = default!;
    public long     RowVersion { get; init; } = default!;
    public decimal? TotalWithdrawal { get; init; } = default!;
    public decimal? TotalDeposit { get; init; } = default!;
    public decimal? Balance { get; init; } = default!;
    public object?  ProductControlID { get; init; } = default!;
    public object?  ExternalURL { get; init; } = default!;
    public object?  ExternalJSON { get; init; } = default!;
    public object?  FunctionGroupId { get; init; } = default!;
    public bool?  IsLedgerShared { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(AccountName).Postfix.Add(InstituteName);
}
