/*
 * Converts activity time rows into time activity packets linked to their matter and invoice. The
 * description comes from the lookup cache keyed by filter code and lookup key. The invoice id,
 * after billed-without-invoice rows are given the unknown invoice id, decides whether the row is
 * included at all.
 */
namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ActivityTimeAgent
  : Agent<ActivityTime, Include_Any>
{
  public required Include_TimeActivity Include_TimeActivity { protected get; init; }
  public required ActivityTimeDescriptionCache_ByLookupCodeByValueKey Cache { protected get; init; }

  /// <summary>
  /// Returns an empty string, not null, when the cache has no entry for the key pair.
  /// </summary>
  protected string? GetDescription(string LookupCode, long? LookUpKey)
  {
    var value = string.Empty;
    var collection = Cache.ByIds.TryGetValue((LookupCode, LookUpKey));

    if (collection is not null)
    {
      // Values are joined in DisplayOrder order, so entries stored out of order still read in
      // their display sequence.
      value = collection
        .OrderBy(x => x.DisplayOrder)
        .Select(x => x.Value)
        .ToImmutableArray()
        .JoinSpace(1);
    }

    return value;
  }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(
    ActivityTime Input,
    QueryExtractorInputContext InputContext)
  {
    var id = GetActivityTimeId(Input.Id.Item1, Input.Id.Item2, Input.Id.Item3);
    var invoiceId = GetInvoiceId(Input.MatterId, Input.InvoiceId);
    // A billed row with no invoice is given the placeholder invoice id so the include check sees
    // it as invoiced rather than blank.
    if (Input.IsBilled && invoiceId.IsBlank())
      invoiceId = UnknownInvoiceId;

    if (Include_TimeActivity.Includes_Invoice(invoiceId))
    {
      var matterId = GetMatterId(Input.MatterId);
      var description = GetDescription(Input.FilterCode, Input.LookUpKey);

      // Inactive rows are still emitted, but marked Deleted; active rows leave the status as
      // Unknown.
      var packetStatus = Input.IsActive
        ? PacketStatus.Unknown
        : PacketStatus.Deleted;

      var timeActivity = new Storage.Frame<TimeActivityPacket>
      {
        Original =
        {
          Status = packetStatus,
          Id = id,
          Description = description,
          Duration = Input.Hours,
          Total =
          {
            Override = Input.Total_Revised
          },
          Parent = PolymorphicIds.From(matterId, Storage.MigrationDbContextTables.MatterPacket),
          ArInvoice =
          {
            Id = invoiceId
          },
          User =
          {
            Id = Input.UserId
          },
        }
      }
      .Create();

      yield return timeActivity;
    }
  }
}
