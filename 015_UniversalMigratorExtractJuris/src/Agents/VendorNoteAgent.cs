/*
 * Turns one legacy vendor note row into a note packet attached to the vendor's contact, emitted
 * only when contact notes are included.
 */
namespace UniversalMigrator.Extract.Juris.Agents;





using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

internal class VendorNoteAgent
  : Agent<VendorNote, Include_Any>
{
  public required Include_ContactNote Include_ContactNote { protected get; init; }
  protected override async IAsyncEnumerable<object> ConvertItemAsync(VendorNote Input, QueryExtractorInputContext InputContext)
  {
        // The id joins the note marker with both parts of the composite key, the first as text,
        // keeping separate notes distinct.
        var Ids = Frame.AggregateId([
          VendorIdNote,
          $"{Input.Id.Item1}",  
          Input.Id.Item2
        ]);


        
        if(Include_ContactNote.IsEnabled())
        {
          var parentType = MigrationDbContextTables.ContactPacket;
          yield return new NotePacket()
          {
                  Id = Ids,
                  Subject = Input.Subject,
                  Description = TextMember.FromText(Input.Description),
            Parent = VendorId(Input.VendorId).From(parentType)
          }.CreateIfValid();
        }
  }

}
