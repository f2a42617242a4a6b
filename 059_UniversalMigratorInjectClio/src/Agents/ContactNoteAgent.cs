/*
 * Selects note frames whose parent is a contact, looks up that contact's Clio id in Contacts,
 * builds a note request with a shortened subject and a length-checked description, and sends it
 * through an API client picked for the frame. A frame that already holds a result id has that note
 * updated in place; otherwise a new note is added.
 */
namespace UniversalMigrator.Inject.Clio.Agents
{
   /// <summary>
   /// An agent for injecting <see cref="NotePacket"/>s into Clio using <see cref="NoteJson"/>s associated with
   /// <see cref="ContactJson"/>s.
   /// </summary>
   internal class ContactNoteAgent : Agent<NotePacket, NoteJson, Include_ContactNote>
   {
      /// <summary>
      /// A lookup table for <see cref="ContactJson"/>s using the ids of the <see cref="NotePacket.Contact"/>s.
      /// </summary>
      public required Map_Id_To_Result<ContactPacket, long> Contacts
      {
         // Set once at initialization and read only by this agent and its subclasses.
         protected get;
         init;
      }

      /// <inheritdoc/>
      protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(
         IQueryable<Frame<NotePacket>> DbSet)
      {
         // Narrows the base filter to contact parents, so every frame reaching InjectItemAsync has
         // a parent id to look up in Contacts.
         return
            base.ActionPlanBuilder_ApplyFilter(DbSet)
               .Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
      }

      /// <inheritdoc/>
      protected override async Task<NoteJson> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
      {
         var data =
            StorageAccess.GetOrThrow(
               Input,
               Contacts,
               x => x.Final.Parent.Id);

         var subject = Input.Final.Subject_Computed().Ellipsize(CYNOVIA.Clio.Http.Configuration.Notes.Subject.MaxLength);
         var (detail, text_format) = GetText(Input.Final.Description);
         // Checked before any request is built or sent.
         Assert_NoteDescription_Length_IsValid(detail);

         var request =
            new NoteRequest
            {
               Contact_Id = data,
               Type = NoteJsonType.Contact,
               Date = Input.Final.Date_Computed(),
               Subject = subject,
               Detail = detail,
               Detail_Text_Type = text_format
            };

         var api_client = ApiClients.BestOrAny([Input]);

         if(api_client is null)
         {
            throw new NoValidApiClientException();
         }

         NoteJson? result = null;

         // A stored result id means this note was injected before, so it is updated rather than
         // added a second time.
         if(!Input.Result.Id.IsBlank())
         {
            if(Input.Result.Id.Parse().AsLong().TryGetValue() is long id)
            {
               result =
                  await
                  api_client.WithoutCaching.Notes.UpdateItem
                     .WithId(id)
                     .ByData(request)
                  .AsDataOrExceptionAsync();
            }
            else
            {
               // Throws instead of adding a new note.
               throw new UnparsableResultIdException();
            }
         }

         // Still null only when the result id was blank, so a new note is added.
         result ??=
            await
            api_client.WithoutCaching.Notes.AddItem
               .ByData(request)
            .AsDataOrExceptionAsync();

         return result;
      }
   }
}
