/*
 * Describes one payer of a split invoice by contact and matter ids. Its debugger display shows the
 * split portion, labeled with its property name.
 */
using System.Extensions;
using System.Text.Json;

namespace CYNOVIA.Clio.Entities.Json;

public record SplitInvoicePayerJson : JsonRecord<long>
{
  public long? Contact_Id { get; init; }

  public long? Matter_Id { get; init; }

  public bool Send_To_Bill_Recipients { get; init; }

  public decimal? Split_Portion { get; init; }

  /// <inheritdoc />
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
        .Data.AddExpression(Split_Portion, nameof(Split_Portion));
}
