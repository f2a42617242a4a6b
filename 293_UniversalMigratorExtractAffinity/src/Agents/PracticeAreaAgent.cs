/*
 * Turns a PracticeArea record into a framed PracticeAreaPacket with its id, subject and last
 * update, when Include_PracticeArea is enabled. The frame also carries the whole input record,
 * serialized, as source content.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
  public required Include_PracticeArea Include_PracticeArea { protected get; init; }

  public required UserCache Cache { protected get; init; }

  public required PracticeAreaGroupCache PracticeAreaGroupCache { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
  {
    if (Include_PracticeArea.IsEnabled())
    {
      string id = $"{Input.Id}";
      string groupType = Input.TypeGroup;
      // TypeGroup is the key into the group cache, and the first group found is taken, or null if
      // there is none.
      PracticeAreaGroup? group = PracticeAreaGroupCache.ByIds[groupType].FirstOrDefault();

      // If a group is found, its Subject replaces the raw TypeGroup text in groupType.
      if (group is not null)
        groupType = group?.Subject;

      // Updated.By resolves the updater's reference code with no empty-string fallback.
      yield return new Frame<PracticeAreaPacket>
      {
        Original =
        {
        Id = id,
        Subject = Input.Subject,
        Updated =
        {
          At = Input.Updated_At,
          By = PolymorphicIds.FromUser(GetUserId_ByReferenceCode(Input.Updated_By_UserReferenceCode)),
        },
        },
        Source =
        {
          Content = SerializeToString(Input),
        },
      }.Create();
    }
  }
}
