/*
 * Assigns a migrated contact category to a migrated contact or company in Lawmatics. The action
 * plan keeps only category-participation frames whose participant is a contact packet. For each
 * frame, InjectItemAsync gets the participant's target id and JSON type through GetContactJsonType
 * using the Contacts map. It gets the target category id from ContactCategoryResults and sends one
 * update that carries only Custom_Contact_Type_Id. Both result maps are required at construction
 * and are only read here.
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
    /// <summary>
    /// Each frame links one participant to one contact category, and each frame yields at most one
    /// update request.
    /// </summary>
    internal class ContactCategoryParticipatingContactAgent : Agent<
        UniversalMigrator.Storage.ContactCategoryParticipatingEntityPacket, 
        UniversalMigrator.Agents.Include_ContactCategoryParticipatingContact,
        UniversalMigrator.Connectivity.Lawmatics.JsonBase
        >
    {
        #region Idempodentency Target Results
        /// <summary>
        /// A PolymorphicResult is keyed by source contact packet id; GetContactJsonType turns it
        /// into the target id plus a Contact or Company JSON type.
        /// </summary>
        public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result <UniversalMigrator.Storage.ContactPacket, PolymorphicResult> Contacts { protected get; init; }
        public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result <UniversalMigrator.Storage.ContactCategoryPacket, string> ContactCategoryResults { protected get; init; }
        #endregion Idempodentency Target Results

        #region ActionPlan Builder

        /// <inheritdoc />
        protected override IQueryable<Frame<ContactCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ContactCategoryParticipatingEntityPacket>> DbSet)
        {
            // The base filter runs first, so this agent narrows whatever the shared agent logic
            // already selects.
            var result = base.ActionPlanBuilder_ApplyFilter(DbSet);
            
			// Participants of any other table type are dropped, so InjectItemAsync can treat
			// Participant.Id as a contact packet id when it looks up Contacts.
			result = result.Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
            
			return result;
        }
        #endregion ActionPlan Builder

        #region Inject

        /// <inheritdoc />
        protected override async Task<JsonBase> InjectItemAsync(Frame<ContactCategoryParticipatingEntityPacket> Input, UniversalMigrator.Agents.ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
        {
            JsonBase? result = null;

            (var Contact_USP_Id, JsonType contactJsonType) = AgentHelpers.GetContactJsonType(StorageAccess, Input, x => x.Final.Participant.Id, x => x.Final.Participant.Id, Contacts);


            // The category lookup runs before the type check, so it happens even when the JSON
            // type matches neither branch below.
            var contactCategoryPatch = new ContactCommand
            {
                Custom_Contact_Type_Id = StorageAccess.GetOrThrow(
                Input,
                this.ContactCategoryResults,
                x => x.Final.ContactCategory.Id,
                x => x.Final.ContactCategory.Id),
            };

            // Only Contact and Company are handled. Any other JsonType leaves result null, and
            // null is returned without an API call.
            if (contactJsonType == JsonType.Contact)
            {
			    result = await AgentContext.ApiClient.Contact.UpdateItemAsync(Contact_USP_Id, contactCategoryPatch).DefaultAwait();
            }else if(contactJsonType == JsonType.Company)
            {
                result =  await AgentContext.ApiClient.Company.UpdateItemAsync(Contact_USP_Id, contactCategoryPatch).DefaultAwait();
            }

			return result;
        }

        #endregion Inject

    }
}
