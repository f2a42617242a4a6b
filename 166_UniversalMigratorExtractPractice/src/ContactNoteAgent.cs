/*
 * Extracts notes that carry no matter reference as contact notes. Each note's parent is resolved
 * from its account reference through the account and contact caches. Notes with a matter are
 * filtered out before conversion.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.PracticePanther.Agents;
#nullable enable

namespace UniversalMigrator.Extract.PracticePanther.Agents;

class ContactNoteAgent : Agent<NoteJson, Include_Any>
{
   public required Include_ContactNote Include_ContactNote {protected get; init;}
   public required NoteCache Cache {protected get; init;}
   public required AccountCache Accounts {protected get; init;}
   public required ContactCache Contacts {protected get; init;}

   protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteJson Input, QueryExtractorInputContext InputContext)
   {
      // A missing note id falls back to Id.None rather than failing.
      var id = Input.Id ?? Id.None;

      if (Include_ContactNote.IsEnabled())
      {
         // Only the account reference is passed here; the last argument is always null in this
         // call.
         var participant = GetAccountOrContactId(Accounts, Contacts, Input.Account_Ref?.Id, null);

         var x = new Frame<NotePacket>();
         x.Original.Id = id;
         x.Original.Subject = Input.Subject.Coalesce();
         x.Original.Description = TextMember.FromText(Input.Note);
         x.Original.Date = Input.Date;
         // The parent is typed as a contact, whichever cache resolved the participant.
         x.Original.Parent = PolymorphicIds.FromContact(participant);
         x.Source.Content = Serialize(Input);

         yield return x.WithMeta(Input).Create();
      }
   }

   protected override IAsyncEnumerable<NoteJson> GetItemsAsync(CancellationToken Token)
      => Cache.SafeValues.Where(x => x.Matter_Ref?.Id == null).ToAsyncEnumerable();

}
