/*
 * Converts cached legacy notes into note packets attached to a matter or a contact. GetItemsAsync
 * supplies only notes with a non-blank contact or matter id. ConvertItemAsync then checks those
 * ids against the matter and contact caches, passing the matter candidate to FirstValidOrBlank
 * before the contact candidate. The packet is emitted only when an include setting accepts the
 * resulting parent packet type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents
{
    internal class NoteAgent : Agent<Note, Include_Any>
    {
        public required Include_ContactNote Include_ContactNote { protected get; init; }
        public required Include_MatterNote Include_MatterNote { protected get; init; }
        public required NoteCache Cache { protected get; init; }
        public required ContactCache Contacts { protected get; init; }
        public required MatterCache Matters { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Note Input, QueryExtractorInputContext InputContext)
        {
            string Id = $"{Input.PrimaryKey}";
            // An id is kept only if the cache holds it, so a note pointing at an unloaded record
            // gets null for that candidate.
            string Matter = Matters.ById.ContainsKey(Input.MatterId) ? Input.MatterId : null;
            string Contact = Contacts.ById.ContainsKey(Input.ContactId) ? Input.ContactId : null;
            (string ParentId, string ParentPacket) = PolymorphicIds.FirstValidOrBlank(
                (Matter, MigrationDbContextTables.MatterPacket),
                (Contact, MigrationDbContextTables.ContactPacket));
            // If neither the matter-note nor the contact-note setting accepts the parent type, the
            // note produces nothing.
            if (!(Include_MatterNote.Includes_Parent(ParentPacket) || Include_ContactNote.Includes_Parent(ParentPacket)))
                yield break;

            Frame<NotePacket> Note = new()
            {
                Original =
                {
                    Id = Id,
                    Description = TextMember.FromText(Input.Description),
                    Date = Input.When,
                    Parent = PolymorphicIds.From(ParentId, ParentPacket),
                    Created = { By = PolymorphicIds.FromUser(Input.Author) },
                },
            };
            yield return Note.CreateIfValid()!;
        }

        /// <summary>
        /// Notes whose ids are both blank are dropped here. Non-blank ids may still be absent from
        /// the caches, which ConvertItemAsync handles.
        /// </summary>
        protected override IAsyncEnumerable<Note> GetItemsAsync(CancellationToken Token) =>
            Cache.SafeValues.Where(x =>
                x.ContactId.IsNotBlank() ||
                x.MatterId.IsNotBlank()).ToAsyncEnumerable();
    }
}
