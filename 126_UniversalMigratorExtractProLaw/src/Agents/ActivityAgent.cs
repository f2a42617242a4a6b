/*
 * Converts one legacy activity row into migration packets. It picks a time, expense or unmapped
 * target table from the row's activity component, then yields a time or expense packet when that
 * table matches and the invoice is included. It then yields tag-link packets for the row's
 * activity code and task code when tag relations to that table are included. Dates are converted
 * to UTC from the most popular cached time zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

class ActivityAgent : Agent<Activity, Include_Any>
{
  public required Include_TimeActivity Include_TimeActivity { protected get; init; }
  public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
  public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }
  public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }
  /// <summary>
  /// Indexed by component id; only the first component found for an id decides the table and the
  /// expense kind.
  /// </summary>
  public required ActivityComponentCache Components { protected get; init; }
  public required TimeZoneCache TimeZoneLookup { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Activity Input, QueryExtractorInputContext InputContext)
  {
    var ActivityId = Input.Id;
    var TableName = MigrationDbContextTables.UnmappedEntityPacket;
    // With no component the table stays unmapped, so neither the time packet nor the expense
    // packet can be written for this row.
    var Component = Components.ByIds[Input.ActivityComponentId].FirstOrDefault();

    if (Component is { } TableComponent)
    {
      // Every type other than Time goes to the expense table, so Cost_Soft and Cost_Hard rows
      // become expense packets.
      TableName = TableComponent.ActivityType switch
      {
        ActivityType.Time => MigrationDbContextTables.TimeActivityPacket,
        _ => MigrationDbContextTables.ExpenseActivityPacket
      };
    }

    var InvoiceId = Input.InvoiceId;

    // A billed row without an invoice id is pointed at a virtual invoice record, so it still links
    // to an invoice and the include checks below test that id.
    if (InvoiceId.IsBlank() && Input.Stage == ActivityStage.Billed)
    {
      InvoiceId = VirtualRecords.Invoice.Billed_But_No_InvoiceId;
    }

    var ReferenceCode = $"{Input.ReferenceCode}";
    var Total = Input.BilledTotal;
    // Input.Date is read as local time in this zone: the most popular cached zone, else the
    // agent's configured zone, else UTC.
    var TargetTimeZone = TimeZoneLookup.MostPopular ?? base.TargetTimeZone.Value ?? TimeZoneInfo.Utc;

    // TableName holds a single value, so at most one of the time and expense packets is yielded
    // per row.
    if (Include_TimeActivity.Includes_Invoice(InvoiceId) && TableName == MigrationDbContextTables.TimeActivityPacket)
    {
      var TimePacket = new Frame<TimeActivityPacket>
      {
        Original =
        {
          Id = ActivityId,
          ReferenceCode = ReferenceCode,
          Description = Input.Description,
          Date = TimeZoneInfo.ConvertTimeToUtc(Input.Date, TargetTimeZone),
          Duration = TimeSpan.FromHours((double)Input.BilledUnits),
          HourlyRate = Input.BilledUnitPrice,
          Total =
          {
            Override = Total,
          },
          Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
          ArInvoice =
          {
            Id = InvoiceId,
          },
          TimeActivityTemplate =
          {
            Id = GetActivityComponentId(Input.ActivityComponentId),
          },
          User =
          {
            Id = Input.UserId,
          },
          Created =
          {
            By = PolymorphicIds.FromUser(Input.UserId),
          },
        },
      };

      yield return TimePacket.Create();
    }

    if (Include_ExpenseActivity.Includes_Invoice(InvoiceId) && TableName == MigrationDbContextTables.ExpenseActivityPacket)
    {
      var ExpenseKind = ExpenseActivityPacketKind.Fee;

      if (Component is { } KindComponent)
      {
        // Rates and counts are kept as units rather than a duration; any type other than the two
        // cost types becomes a Fee.
        ExpenseKind = KindComponent.ActivityType switch
        {
          ActivityType.Cost_Soft => ExpenseActivityPacketKind.Cost_Soft,
          ActivityType.Cost_Hard => ExpenseActivityPacketKind.Cost_Hard,
          _ => ExpenseActivityPacketKind.Fee
        };
      }

      var ExpensePacket = new Frame<ExpenseActivityPacket>
      {
        Original =
        {
          Id = ActivityId,
          Kind = ExpenseKind,
          ReferenceCode = ReferenceCode,
          Description = Input.Description,
          Date = TimeZoneInfo.ConvertTimeToUtc(Input.Date, TargetTimeZone),
          Total =
          {
            Override = Input.BilledTotal,
          },
          Unit =
          {
            Rate = Input.BilledUnitPrice,
            Count = Input.BilledUnits,
          },
          Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
          ArInvoice =
          {
            Id = InvoiceId,
          },
          ExpenseActivityTemplate =
          {
            Id = GetActivityComponentId(Input.ActivityComponentId),
          },
          User =
          {
            Id = Input.UserId,
          },
          Created =
          {
            By = PolymorphicIds.FromUser(Input.UserId),
          },
        },
      };

      yield return ExpensePacket.Create();
    }

    // This check is independent of the invoice checks above, so tag links can be yielded even when
    // the activity packet itself was skipped.
    if ((Include_ActivityTagRelatedTimeActivity.Includes_Child(TableName) || Include_ActivityTagRelatedExpenseActivity.Includes_Child(TableName)))
    {
      // Each activity gets two tag links, one for its activity code and one for its task code.
      foreach (var FieldId in new[] { GetActivityCodeId(Input.ActivityCode), GetTaskCodeId(Input.TaskCode) })
      {
        // The link id combines tag id and activity id, so the same tag on different activities
        // gets distinct ids. The result comes from CreateIfValid rather than Create.
        var ActivityTagRelatedEntityPacket = new Frame<ActivityTagRelatedEntityPacket>
        {
          Original =
          {
            Id = Frame.AggregateId(FieldId, ActivityId),
            ActivityTag =
            {
              Id = FieldId,
            },
            RelatedTo = PolymorphicIds.From(ActivityId, TableName),
          },
        }.CreateIfValid();

        yield return ActivityTagRelatedEntityPacket;
      }
    }
  }
}
