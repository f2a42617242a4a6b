/*
 * Holds one invoice's totals as read from JSON, keyed by the invoice id through IHasId and
 * carrying a sync value through ISbSyncValue.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record InvoiceTotalJson : JsonRecord, IHasId<string>, ISbSyncValue
{
  /// <summary>
  /// Maps the JSON "$type" member, which a C# name cannot spell; null! only silences nullable
  /// warnings, so it stays null if the JSON lacks it.
  /// </summary>
  [JsonPropertyName("$type")]
  public string JsonType { get; init; } = null!;

  public string InvoiceId { get; init; } = null!;
  public string AccountId { get; init; } = null!;
  public string DebtorId { get; init; } = null!;
  public string MatterId { get; init; } = null!;

  public long Billed { get; init; }
  public long Paid { get; init; }
  public long Unpaid { get; init; }
  public long WrittenOff { get; init; }
  public long Waived { get; init; }
  public long Discount { get; init; }
  public long Total { get; init; }
  public long Tax { get; init; }
  public long Interest { get; init; }
  public long UnpaidExcInterest { get; init; }
  public long FeeTotal { get; init; }
  public long WrittenOffFeeTotal { get; init; }
  public long ExpenseTotal { get; init; }
  public long WrittenOffExpenseTotal { get; init; }

  public DateTime LastUpdated { get; init; }


  [JsonPropertyName("$sbSyncValue")]
  public string SbSyncValue { get; init; } = null!;

  /// <summary>
  /// Explicit implementation, so Id is reachable only through IHasId&lt;string&gt; and always
  /// equals InvoiceId.
  /// </summary>
  string IHasId<string>.Id => InvoiceId;
}
