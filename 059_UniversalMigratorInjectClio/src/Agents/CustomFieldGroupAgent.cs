/*
 * Turns each custom-field category frame into a custom field group request and sends it through an
 * API client. Category frames are first filtered to those under the two included parent types.
 * Each request is built from the frame's final data plus the numeric ids of field definitions
 * already pushed by another agent. The request then creates a new set or updates an existing one,
 * depending on the frame's stored result id.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents
{
    internal class CustomFieldGroupAgent : Agent<CustomFieldCategoryPacket, CustomFieldGroupJson, Include_Any>
    {
        /// <summary>
        /// These four dependencies are required at initialisation; the two includes drive the
        /// filter, and the two maps feed the field list.
        /// </summary>
        public required Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { protected get; init; }
        public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }
        public required Map_CustomFieldGroupId_To_CustomFieldDefinitionId GroupToFields { protected get; init; }
        public required Map_Id_To_Result<CustomFieldDefinitionPacket, Common.Clio.Agents.CustomFieldDefinitionResult> CustomFieldDefinitions { protected get; init; }

        /// <summary>
        /// The base filter runs first, and then only categories whose parent type matches one of
        /// the two includes are kept.
        /// </summary>
        protected override IQueryable<Frame<CustomFieldCategoryPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldCategoryPacket>> DbSet) => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .WhereParentTypeIn([Include_ContactCustomFieldCategory, Include_MatterCustomFieldCategory]);

        protected override async Task<CustomFieldGroupJson> InjectItemAsync(Frame<CustomFieldCategoryPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            // Only contact and matter parents map to a parent type; any other table stops this
            // item with an invalid-enum error.
            ContactOrMatterType parent_type; if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket) parent_type = ContactOrMatterType.Contact; else if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket) parent_type = ContactOrMatterType.Matter; else throw StorageAccess.InvalidEnum(Input, Input.Final.Parent.Type, x => x.Final.Parent.Type, [MigrationDbContextTables.ContactPacket, MigrationDbContextTables.MatterPacket]);
            // Only the Visible setting sets displayed; any other visibility leaves it false.
            bool displayed = false; if (Input.Final.Visibility == CustomFieldCategoryPacketVisibility.Visible) displayed = true;

            List<IdRequest> custom_field_ids = [];
            // A field id is kept only if its definition has a result carrying a Custom_Field_Id;
            // otherwise it is silently left out of the group.
            foreach (string field_id in GroupToFields.Key_To_Values[Input.Id]) if (CustomFieldDefinitions.Id_To_Value.TryGetValue(field_id)?.Custom_Field_Id is long cf_id) custom_field_ids.Add(new IdRequest
            {
                Id = cf_id
            });

            CustomFieldGroupRequest request = new()
            {
                Parent_Type = parent_type,
                Name = Input.Final.Subject_Computed(),
                Displayed = displayed,
                Custom_Field_Ids = custom_field_ids
            };

            // With no usable client for this frame, the item fails.
            if (ApiClients.BestOrDefault([Input]) is not CachedApiClient client) throw new NoValidApiClientException();

            CustomFieldGroupJson? result = null;

            // A blank result id means create; an id that parses to a long means update that
            // record; anything else is an error.
            if (Input.Result.Id.IsBlank()) result = await client.CustomFieldDefinitionSets.AddItem.ByData(request).InvokeAsync().DefaultAwait();
            else if (Input.Result.Id.Parse().AsLong().TryGetValue() is long target_id) result = await client.CustomFieldDefinitionSets.UpdateItem.WithId(target_id, request).InvokeAsync().DefaultAwait();
            else throw new UnparsableResultIdException();

            return result;
        }
    }
}
