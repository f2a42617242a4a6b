/*
 * Turns each cached note-to-contact association into a note record, parented on the contact and
 * filled from the note's own data in a separate note cache. The association cache is the item
 * source, and ConvertItemAsync yields a frame for an item only while the contact-note include is
 * enabled.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents
{
    using OutputPacket = NotePacket;
    using InputValue = AssociationValueJson;
    
    internal class NotePersonAgent : Agent<InputValue, Include_Any>
    {
        public required Include_ContactNote Include_ContactNote { init; protected get; }
        public required NotePersonAssociationValueCache Cache { init; protected get; }
        public required NoteDataCache Values { init; protected get; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(InputValue Input, QueryExtractorInputContext InputContext)
        {
            // Both endpoint ids are converted before use, but the note lookup below is keyed by
            // the raw FromObjectId.
            string FromId = GetNoteId(Input.FromObjectId);
            string ToId = GetPersonId(Input.ToObjectId);
            
            // The record id is built from both converted ends plus the association definition id,
            // which is passed even when the definition is null.
            string RecordId = Frame.AggregateId(FromId, ToId, Input.AssociationDefinition?.Id);
            
            if (Include_ContactNote.IsEnabled())
            {
                // The note may be absent from the cache; the null-conditional reads below then
                // leave the timestamps null instead of throwing.
                NoteJson? InputNote = Values.ById.TryGetValue(Input.FromObjectId);

                Frame<OutputPacket> Result = new Frame<OutputPacket>()
                {
                    Original =
                    {
                        Id = RecordId,

                        Description = TextMember.FromHtml(GetString(InputNote, CustomProperties.Note_Description)),

                        Parent = PolymorphicIds.FromContact(ToId),
                        
                        Created =
                        {
                            At = InputNote?.CreatedAt,
                            By = PolymorphicIds.FromUser(GetCreatedBy(InputNote))
                        },
                        Updated =
                        {
                            At = InputNote?.UpdatedAt,
                            By = PolymorphicIds.FromUser(GetUpdatedBy(InputNote))
                        },
                    },
                    Source = { Content = Serialize(InputNote) }
                }.CreateIfValid();

                yield return Result;
            }
        }
        
        [ItemNotNull]
        protected override IAsyncEnumerable<InputValue> GetItemsAsync(CancellationToken Token)
        {
            // The association cache itself is returned as the stream of items to convert.
            return Cache;
        }
    }
}
