using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop;

[HelpfulSerialization]
public record CostRecoveryJson : JsonRecord<string>
{
#if VERSION_2020 || VERSION_2021 || VERSION_2022 || VERSION_2023 || VERSION_2024
    public CostRecoveryJson() { }
#endif

    [JsonPropertyName("CostRecoveryGUID")]
    public override string Id
    {
        get => base.Id;
        init => base.Id = value;
    }
    public DateTime TransactionDate { get; init; } = default!;
    public string?  BillingDescription { get; init; } = default!;
    public decimal? Quantity { get; init; } = default!;
    public int      BillingMode { get; init; } = default!;
    public string?  InvoiceItemGUID { get; init; } = default!;
    public string?  TransactionNumber { get; init; } = default!;
    public string?  CostRecoveryTransactionNumber { get; init; } = default!;
    public decimal? TotalIncTax { get; init; } = default!;
    public decimal? TotalExTax { get; init; } = default!;
    public bool     Deleted { get; init; } = default!;
    public string?  DeletedDate { get; init; } = default!;
    public long     RowVersion { get; init; } = default!;
    public object?  ExternalURL { get; init; } = default!;
    public object?  ExternalJSON { get; init; } = default!;
    public string?  PurchaseOrderGUID { get; init; } = default!;
    public string?  TaxCodeId { get; init; } = default!;
    public string?  TaskCodeId { get; init; } = default!;
    public decimal? TotalTax { get; init; } = default!;
    public string?  AppId { get; init; } = default!;
    public object?  FunctionGroupId { get; init; } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(BillingDescription);
}
