/*
 * Turns each cached contact note into one note packet attached to its contact, emitted only when
 * the contact-note include option is enabled. GetItemsAsync streams the notes from the injected
 * query, and ConvertItemAsync yields at most one frame per note.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Storage.Models;
using UniversalMigrator.Common.Honeybook.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Honeybook.Agents
{
    internal class ContactNoteAgent : Agent<ContactNoteJson, Include_Any>
    {
        protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactNoteJson Input, QueryExtractorInputContext InputContext)
        {
            // The packet id combines the contact id with the note id rather than using the note id
            // alone.
            string ParentId = Frame.AggregateId(Input.Contact_Id, Input.Id);

            // Nothing is yielded when Include_ContactNote is disabled; the creator is resolved as
            // a contact packet reference, with FallbackString as the candidate when the note has
            // no creator.
            if (FlagOptions.IsEnabled(Include_ContactNote))
            {
                (string SourceId, string SourceExtractor)
                    = PolymorphicIds.FirstValidOrBlank(
                        (Input.Creator?.Id ?? FallbackString, MigrationDbContextTables.ContactPacket)
                    );
                // The HTML text goes through TextMember.FromHtml, and the whole input is
                // serialized as source content.
                Frame<NotePacket> Frame
                   = new Frame<NotePacket>()
                   {
                       Original =
                       {
                           Id = ParentId,

                           Subject = Input.Title ?? FallbackString,
                           Description = TextMember.FromHtml(Input.Text),
                           Parent = PolymorphicIds.FromContact(Input.Contact_Id ?? FallbackString),

                           Created = { At = Input.Created_At, By = PolymorphicIds.From(SourceId, SourceExtractor) },
                           Updated = { At = Input.Updated_At },
                       },

                       Source =
                       {
                           Content = Serialize(Input),
                           View_Url = GetViewUrl(Input),
                       },
                   }
                   .CreateIfValid();
                yield return Frame;
            }
        }

        protected override IAsyncEnumerable<ContactNoteJson> GetItemsAsync(CancellationToken Token)
            => Cache;

        public required Include_ContactNote Include_ContactNote { protected get; init; }
        public required ContactNoteApiQuery Cache { protected get; init; }
    }
}
