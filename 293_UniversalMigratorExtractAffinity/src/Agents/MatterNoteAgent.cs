/*
 * Turns a MatterNote record into at most one NotePacket, whose parent is the matter named by the
 * note's MatterId. No packet is produced when Include_MatterNote is disabled.
 */
using System.Collections.Generic;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents;

internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
{
  public required Include_MatterNote Include_MatterNote { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
  {
    // The creation time is shifted into the target time zone. A creator reference that resolves to
    // null becomes an empty user id.
    if (Include_MatterNote.IsEnabled())
      yield return new NotePacket
      {
        Id = $"{Input.Id}",
        Description = TextMember.FromText(Input.Description),
        Parent = PolymorphicIds.From((string)$"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
        Created =
        {
          At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
          By = PolymorphicIds.FromUser(GetUserId_ByReferenceCode(Input.Created_ByReference) ?? string.Empty),
        },
      }.CreateIfValid();
  }
}
