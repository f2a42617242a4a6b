/*
 * Attaches migrated tags to migrated Clio contacts. Frames are filtered to tag relations whose
 * target type is ContactPacket. Each frame's source contact id and tag id are mapped to Clio ids
 * through Contacts and Tags. The contact is read without caching, and then patched with a tag list
 * made of the new tag plus the contact's current tags.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json.Partials;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using System.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;


namespace UniversalMigrator.Inject.Clio.Agents
{
    internal class TagRelatedContactAgent : Agent<TagRelatedEntityPacket, object, Include_TagRelatedContact>
    {
        /// <summary>
        /// Maps source contact ids to numeric Clio contact ids, which are used for both the GET and
        /// the PATCH.
        /// </summary>
        public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

        /// <summary>
        /// Maps source tag ids to string Clio tag ids, which are sent as tag assignment ids.
        /// </summary>
        public required Map_Id_To_Result<TagPacket, string> Tags { protected get; init; }

        /// <summary>
        /// Relations pointing at any other entity type never reach InjectItemAsync in this agent.
        /// </summary>
        protected override IQueryable<Frame<TagRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TagRelatedEntityPacket>> DbSet)
            => base.ActionPlanBuilder_ApplyFilter(DbSet)
                    .Where(x => (x.Final.RelatedTo.Type == MigrationDbContextTables.ContactPacket));
                        

        protected override async Task<object?> InjectItemAsync(Frame<TagRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            object? Output = null;

            // Use the ApiClient (and permission set) that matches the User.Id specified
            var ApiClient = ApiClients.BestOrAny(Input);
            if (ApiClient is not null)
            {
                // NOTE: This is the record they're related TO

                var ContactId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.RelatedTo.Id);
                // Reading without caching means the merged list starts from the contact's current
                // tags.
                var Contact = await ApiClient.Contacts.WithoutCaching.GetItem.WithId(ContactId).AsDataOrExceptionAsync();
                var TagId = StorageAccess.GetOrThrow(Input, Tags, x => x.Final.Tag.Id);

                var AddTagAssignResults = new List<TagAssignmentRequest>();

                // Assignments are built only when no result id is recorded. Otherwise the list
                // stays empty, no patch is sent, and null is returned.
                if (Input.Result.Id.IsBlank())
                {
                    var TagIds = new List<string?>();

                    TagIds.Add(TagId);
                    // The contact's existing tag ids follow the new one. For example, if the
                    // contact has "7" and "9" and TagId is "9", the candidates are "9", "7", "9".
                    TagIds.Add((Contact?.Tags).EmptyIfNull().Select(x => x.Id));

                    // Blank ids are dropped, and Distinct removes repeats. In the example above
                    // this yields two assignments, "9" and "7".
                    foreach (var Id in TagIds.WhereIsNotBlank().Distinct().ToList())
                    {
                        var Assignment = new AddTagAssignmentRequest
                        {
                            Id = Id
                        };

                        AddTagAssignResults.Add(Assignment);
                    }
                }

                if (AddTagAssignResults.Any())
                {
                    ContactRequest ContactForPatch = new()
                    {
                        Tags = AddTagAssignResults
                    };

                    await ApiClient.WithoutCaching.Contacts.UpdateItem.WithId(ContactId).ByData(ContactForPatch).AsDataOrExceptionAsync().ErrorIfNullAsync();
                    // The output is the assigned tag id, not the patched contact.
                    Output = TagId;
                }
            }
            else
                throw new NoValidApiClientException();

            return Output;
        }
    }
}
