/*
 * Writes one custom field value onto a migrated contact or company in Lawmatics. The action plan
 * keeps only custom-field-value frames whose parent is a contact packet. For each frame,
 * InjectItemAsync gets the parent's target id and JSON type through ContactResults.
 * AgentHelpers.CreateCustomFieldCommand then builds the update from the matter, definition,
 * field-type and preset maps. A returned command goes to the contact endpoint for the Contact type
 * and to the company endpoint otherwise. A null command means no request is made.
 */
using Lawmatics.Api;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Enums;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Abstract;
using UniversalMigrator.Storage.InMemory;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Framework = UniversalMigrator.Common;
using HtmlAgilityPack.Extensions;


namespace UniversalMigrator.Inject.Lawmatics.Agents
{
    internal class ContactCustomFieldValueAgent : Agent<
        UniversalMigrator.Storage.CustomFieldValuePacket, 
        UniversalMigrator.Agents.Include_ContactCustomFieldValue,
        UniversalMigrator.Connectivity.Lawmatics.JsonBase
        >
    {
        #region Idempodentency Target Results
        /// <summary>
        /// Keyed by source contact packet id, this map supplies the target id and JSON type for the
        /// parent, and it is also handed to the command builder.
        /// </summary>
        public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result <UniversalMigrator.Storage.ContactPacket, PolymorphicResult> ContactResults { protected get; init; }
        /// <summary>
        /// This map and the three below are not read directly here; each is only passed through to
        /// CreateCustomFieldCommand.
        /// </summary>
        public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result <UniversalMigrator.Storage.MatterPacket, string> MatterResults { protected get; init; }
        public required UniversalMigrator.Storage.InMemory.Map_Id_To_CustomFieldDefinitionFieldType CustomFieldDefinitionFieldTypes { protected get; init; }
        public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result <UniversalMigrator.Storage.CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldDefinitionResults { protected get; init; }
        public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result <UniversalMigrator.Storage.CustomFieldPresetPacket, string> CustomFieldPresetResults { protected get; init; }
        #endregion Idempodentency Target Results

        #region ActionPlan Builder

        /// <inheritdoc />
        protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldValuePacket>> DbSet)
        {
            var result = base.ActionPlanBuilder_ApplyFilter(DbSet);
            
			// Values attached to any other parent table type are dropped, so Parent.Id can be
			// resolved against ContactResults in InjectItemAsync.
			result = result.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
            
			return result;
        }
        #endregion ActionPlan Builder

        #region Inject

        /// <inheritdoc />
        protected override async Task<JsonBase> InjectItemAsync(Frame<CustomFieldValuePacket> Input, UniversalMigrator.Agents.ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
        {
            JsonBase? result = null;

            (var Contact_USP_Id, JsonType contactJsonType) = AgentHelpers.GetContactJsonType(StorageAccess, Input, x => x.Final.Parent.Id, x => x.Final.Parent.Id, ContactResults);

            
            // The JSON type from the lookup is passed in, so the builder receives whether the
            // parent is a contact or a company.
            var applyPatch = AgentHelpers.CreateCustomFieldCommand( StorageAccess, 
                 Input: Input,
            contactJsonType,
            ContactResults, 
                MatterResults,
                CustomFieldDefinitionResults,
                CustomFieldDefinitionFieldTypes,
                CustomFieldPresetResults);

            // When the builder returns null, the item is skipped and no request is sent.
            if (applyPatch != null)
            {
                // Every type other than Contact, not only Company, goes to the company endpoint
                // here.
                if (contactJsonType == JsonType.Contact)
                {
			        result = await AgentContext.ApiClient.Contact.UpdateItemAsync(Contact_USP_Id, applyPatch).DefaultAwait();
                }else
                {
			        result = await AgentContext.ApiClient.Company.UpdateItemAsync(Contact_USP_Id, applyPatch).DefaultAwait();
                }

            }

			// This is null when no command was built, otherwise it is the response from the update
			// call.
			return result;
        }

        #endregion Inject

    }
}
