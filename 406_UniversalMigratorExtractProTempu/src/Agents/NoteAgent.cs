/*
 * Turns each legacy note into one note packet tied to its parent contact, but only while the
 * contact-note include is switched on. The note's two-part key supplies the packet id, the display
 * order and the parent link.
 */
namespace UniversalMigrator.Extract.ProTempus.Agents;

using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

internal class NoteAgent : Agent<UniversalMigrator.Extract.ProTempus.Legacy.Note, UniversalMigrator.Agents.Include_Any> {
  public required Include_ContactNote Include_ContactNote { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Note Input, QueryExtractorInputContext InputContext) {
    // When this include is disabled the method yields nothing, so the note produces no output at
    // all.
    if (Include_ContactNote.IsEnabled()) {
      Frame<NotePacket> Frame = new();
      // The id joins the contact part and the sequence part of the key, so notes sharing a contact
      // still get distinct ids.
      Frame.Original.Id = UniversalMigrator.Storage.Frame.AggregateId(Input.Id.Item1, $"{Input.Id.Item2}");
      Frame.Original.DisplayOrder = Input.Id.Item2;
      Frame.Original.Description = TextMember.FromText(Input.Description);
      Frame.Original.Date = Input.NoteDate;
      Frame.Original.Parent = PolymorphicIds.FromContact(Input.Id.Item1);
      yield return Frame.Create();
    }
  }
}
