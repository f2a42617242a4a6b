/*
 * Adds one migrated custom field definition to an existing Clio custom field group. It first looks
 * up the group's id and the definition's injection result, using maps filled when those items were
 * injected earlier. It then reads the group from cache or web and sends an update listing the new
 * field id followed by the group's current field ids. Without a usable API client it throws, and
 * when the definition result has no Custom_Field_Id it sends nothing and returns null. Only
 * participation rows whose participant is a custom field definition are planned.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Data;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents
{
    internal class CustomFieldGroupParticipatingCustomFieldDefinitionAgent : Agent<CustomFieldCategoryParticipatingEntityPacket, CustomFieldGroupJson, Include_Any>
    {
        public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
        public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

        /// <summary>
        /// Injected group ids, keyed by source category packet.
        /// </summary>
        public required Map_Id_To_Result<CustomFieldCategoryPacket, long> CustomFieldGroups { protected get; init; }
        public required Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldDefinitions { protected get; init; }

        protected override async Task<CustomFieldGroupJson> InjectItemAsync(Frame<CustomFieldCategoryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            CustomFieldGroupJson Output = null;

            // The category id gives the target group id, and the participant id gives the
            // definition's result; both must already have been injected.
            long CustomFieldGroupId = StorageAccess.GetOrThrow(Input, CustomFieldGroups, x => x.Final.CustomFieldCategory.Id);
            CustomFieldDefinitionResult CustomFieldResult = StorageAccess.GetOrThrow(Input, CustomFieldDefinitions, x => x.Final.Participant.Id);

            CachedApiClient ApiClient = ApiClients.BestOrDefault(Input);
            if (ApiClient != null)
            {
                var CustomFieldGroup = await ApiClient.CustomFieldDefinitionSets.GetItem.FromCacheOrWeb.WithId(CustomFieldGroupId).InvokeAsync();

                // A definition result with no Custom_Field_Id leaves the group untouched, and
                // Output stays null.
                if (CustomFieldResult?.Custom_Field_Id != null)
                {
                    long CustomFieldId = CustomFieldResult.Custom_Field_Id.Value;

                    // The new field id goes first; if the group already holds that field, the id
                    // appears twice in the list.
                    var Custom_Field_Id_Ops = new List<IdRequest>
                    {
                        new IdRequest
                        {
                            Id = CustomFieldId
                        }
                    };
                    // A null group or a null field list contributes no existing ids, so the
                    // request then lists only the new field.
                    foreach (var x in CustomFieldGroup?.Custom_Fields.EmptyIfNull() ?? Enumerable.Empty<IdReferenceJson<long, CustomFieldDefinitionJson>>())
                    {
                        Custom_Field_Id_Ops.Add(
                            new IdRequest
                            {
                                Id = x.Id
                            }
                        );
                    }

                    var Request = new CustomFieldGroupRequest
                    {
                        Custom_Field_Ids = Custom_Field_Id_Ops
                    };

                    Output = await ApiClient.CustomFieldDefinitionSets.UpdateItem.WithId(CustomFieldGroupId, Request).InvokeAsync();
                }
            }
            else
            {
                throw new NoValidApiClientException();
            }

            return Output;
        }

        protected override System.Linq.IQueryable<Frame<CustomFieldCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(System.Linq.IQueryable<Frame<CustomFieldCategoryParticipatingEntityPacket>> DbSet)
        {
            // Keeps only rows whose participant type is CustomFieldDefinitionPacket, so
            // InjectItemAsync always receives a definition as participant.
            return base.ActionPlanBuilder_ApplyFilter(DbSet)
                .Where(x => x.Final.Participant.Type == MigrationDbContextTables.CustomFieldDefinitionPacket);
        }

    }
}
