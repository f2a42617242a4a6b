/*
 * Turns each legacy activity code into an activity tag packet, linked to its mapped category, but
 * only while tag output is enabled.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

class ActivityCodeAgent : Agent<ActivityCode, Include_Any>
{
  public required Include_ActivityTag Include_ActivityTag { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityCode Input, QueryExtractorInputContext InputContext)
  {
    // Mapped through the same GetActivityCodeId helper that ActivityAgent uses for its tag links,
    // so those links refer to these tags.
    var ActivityCodeId = GetActivityCodeId(Input.Id);

    // Only an exact true result emits the packet; otherwise this code yields nothing.
    if (Include_ActivityTag.IsEnabled(false) is true)
    {
      var ActivityTagPacket = new Frame<ActivityTagPacket>
      {
        Original =
        {
          Id = ActivityCodeId,
          ReferenceCode = Input.ReferenceCode,
          Description = Input.Description,
          ActivityTagCategory =
          {
            Id = GetActivityCodeCategoryId(Input.ActivityCategoryId),
          },
        },
      }.Create();

      yield return ActivityTagPacket;
    }
  }
}
