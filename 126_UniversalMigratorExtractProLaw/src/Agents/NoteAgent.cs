using System.Linq;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

class NoteAgent : Agent<Docket, Include_Any> {
  public required Include_ContactNote Include_ContactNote { protected get; init; }
  public required Include_MatterNote Include_MatterNote { protected get; init; }

  public required DocketMattersByDocket DocketMattersByDocket { protected get; init; }
  public required DocketContactsByDocket DocketContactsByDocket { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync (Docket Input, QueryExtractorInputContext InputContext) {

    // A docket can hang under several matters (else contacts), so one note packet is emitted per
    // parent.
    List<(string ParentId, string ParentType)> Parents = GetDocketParents(Input.Id, false, DocketMattersByDocket, DocketContactsByDocket);
    foreach ((var ParentId, var ParentType) in Parents) {

      // The Id joins table name, the parent's id and type and docket id, so the same docket under
      // different parents yields distinct notes.
      string NoteId = new string[] { MigrationDbContextTables.NotePacket, ParentId, ParentType, Input.Id }.AggregateId();
      // A note is kept when notes of its parent's kind (contact or matter) are included.
      if (!Include_ContactNote.Includes_Parent(ParentType) && !Include_MatterNote.Includes_Parent(ParentType))
        continue;

      Frame<NotePacket> Output = new Frame<NotePacket>() {
        Original = {
          Id = NoteId,
          Subject = Input.Subject,
          Description = TextMember.FromText(Input.Description),
          Date = Input.Date_From,
          Parent = PolymorphicIds.From(ParentId, ParentType),
          Created = {
            At = Input.Created_At ?? Input.Date_From,
            By = PolymorphicIds.FromUser(Input.Created_By),
          }
        }
      };
      yield return Output.Create();
    }
  }

  protected override IAsyncEnumerable<Docket> GetItemsAsync (CancellationToken Token) {
    // Only note-type dockets are converted here; other docket types are filtered out before
    // conversion.
    return base.GetItemsAsync(Token).Where(x => x.Type == DocketType.Note);
  }
}
