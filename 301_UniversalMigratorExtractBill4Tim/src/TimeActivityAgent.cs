/*
 * Turns each time entry from the cached API query into one time activity packet. Entries whose
 * invoice the time-activity include settings reject produce no packet.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Bill4Time;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Bill4Time.Agents;

#region Type

internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{
  #region Properties

  public required Include_TimeActivity Include_TimeActivity { protected get; init; }

  public required TimeActivityApiQuery Cache { protected get; init; }

  #endregion

  #region Methods

  protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, QueryExtractorInputContext InputContext)
  {
    string id = $"{Input.Id}";

    // An excluded invoice ends the sequence for this entry, so nothing is emitted for it rather
    // than a packet without an invoice link.
    if (Include_TimeActivity.Includes_Invoice(Input.InvoiceId).Not()) yield break;

    // BillableTime is read as hours, so 1.5 becomes a duration of 1 hour 30 minutes. An override
    // rate takes precedence over the hourly rate, and the invoice-adjusted amount takes precedence
    // over the billable amount.
    var target = new Frame<TimeActivityPacket>
    {
      Original =
      {
        Id = id,
        Description = Input.DescriptionPublic.Coalesce(),
        Date = Input.EntryDate,
        Duration = TimeSpan.FromHours((double)Input.BillableTime),
        HourlyRate = Input.OverrideRate ?? Input.HourlyRate,
        IsBillable = Input.IsBillable,
        Total = { Override = Input.InvoiceAdjustedAmount ?? Input.BillableAmount },
        Parent = PolymorphicIds.From($"{Input.ProjectId}", MigrationDbContextTables.MatterPacket),
        ArInvoice = { Id = $"{Input.InvoiceId}" },
        TimeActivityTemplate = { Id = Input.ActivityType.Coalesce() },
        User = { Id = $"{Input.UserId}" },
        Created = { At = Input.CreatedDate }
      }
    };

    yield return target.CreateIfValid()!;
  }

  /// <summary>
  /// The cached query is returned unchanged as the item stream, and the token is not passed to it.
  /// </summary>
  protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token)
    => Cache;

  #endregion
}

#endregion
