/*
 * Turns each legacy activity time record into a time activity packet, only when the time activity
 * include option is enabled; otherwise nothing is yielded. The packet links to its matter,
 * template and creating user, and keeps the legacy total as an override.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

#nullable enable

namespace UniversalMigrator.Extract.ValmeTia.Agents
{
  internal class ActivityTimeAgent
    : Agent<ActivityTime, Include_Any>
  {
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync ( ActivityTime Input, QueryExtractorInputContext InputContext )
    {
      // Uses the legacy id when present, else a newly generated one.
      var PacketId = Input.Id ?? Uuid.Create();
      if ( Include_TimeActivity.IsEnabled() )
      {
        yield return new Frame<TimeActivityPacket>
        {
          Original =
            {
              Id = PacketId, 
              Description = Input.Subject,
              Date = Input.ActivityDate.WithTimeZone(TargetTimeZone.Value),
              Duration = Input.Duration,
              HourlyRate = Input.Duration.TotalHours == 0 ? default : Input.TotalOverride / ( decimal ) Input.Duration.TotalHours,
              Total = { Override = Input.TotalOverride },
              Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
              ArInvoice = { Id = Uuid.Create() },
              TimeActivityTemplate = { Id = Input.ActivityTimeTemplateId },
              Created = { By = PolymorphicIds.FromUser(Input.UserId) }
            }
        }.Create();
      }
    }
  }
}
