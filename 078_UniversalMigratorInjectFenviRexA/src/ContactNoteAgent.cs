/*
 * Sends note packets whose parent is a contact to the remote API as contact notes. The filter
 * keeps only notes with a contact parent. For each note not yet injected, the injection step finds
 * the parent contact's injected id in Contacts, builds a request from the note's subject,
 * description and date, and posts it.
 */
using CYNOVIA.FenviRex;
using Microsoft.Extensions.Options;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

internal class ContactNoteAgent : Agent<Storage.NotePacket, long, ContactNoteJson, Include_ContactNote>
{
  public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

  /// <summary>
  /// Keeps the base filtering and adds the parent-type test, so notes attached to anything other
  /// than a contact never reach InjectItemAsync.
  /// </summary>
  protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
  {
    return base.ActionPlanBuilder_ApplyFilter(DbSet)
      .Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
  }

  protected override async Task<ContactNoteJson?> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
  {
    // A non-blank Result.Id marks a note already injected; returning null skips it instead of
    // posting a second note.
    if (null != ApiClients.DefaultClient
        && Input.Result.Id.IsBlank())
    {
      // The lookup key is the note's parent id, which is the contact's id.
      var UserResult = StorageAccess.GetIfPresentOrThrow(Input, Contacts, x => x.Final.Parent.Id, x => x.Final.Parent.Id);

      var dateRequest = Input.Final.Date_Computed();

      var Request = new ContactNoteRequest
      {
        Participant_Id = UserResult,

        Text = Input.Final.SubjectAndDescription_Computed(),

        NoteTimestamp = dateRequest ?? DateTimeOffsets.UnknownMin
      };

      return await ApiClients.DefaultClient.ContactNote.AddAsync(Request).DefaultAwait();
    }

    return null;
  }
}
