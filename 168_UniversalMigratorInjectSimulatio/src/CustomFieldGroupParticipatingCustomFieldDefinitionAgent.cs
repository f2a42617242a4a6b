/*
 * Checks each link between a custom field category and a participating definition before accepting
 * it. The agent runs when either the contact or the matter participation include is enabled. Each
 * item's category id is looked up in Groups, then its participant id in Definitions. Neither
 * result is kept.
 */
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    class CustomFieldGroupParticipatingCustomFieldDefinitionAgent : Agent<CustomFieldCategoryParticipatingEntityPacket, Include_Any>
    {
        public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition
            Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition
        { protected get; init; }
        public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition
            Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition
        { protected get; init; }

        public required Map_Id_To_Result<CustomFieldCategoryPacket, string> Groups
        { protected get; init; }
        public required Map_Id_To_Result<CustomFieldDefinitionPacket, string> Definitions
        { protected get; init; }

        /// <summary>
        /// Returns false only when both participation includes are off.
        /// </summary>
        protected override bool IsEnabled()
        {
            if (Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition.IsEnabled())
                return true;

            if (Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.IsEnabled())
                return true;

            return false;
        }

        protected override Task<string> InjectItemAsync(Frame<CustomFieldCategoryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            // The category lookup runs before the participant lookup.
            StorageAccess.GetOrThrow
                (Input, Groups,
                    x => x.Final.CustomFieldCategory.Id);
            // The participant's id is resolved against custom field definitions, not contacts or
            // matters.
            StorageAccess.GetOrThrow
                (Input, Definitions,
                    x => x.Final.Participant.Id);

            // Accept's string is wrapped in a completed task, so nothing is awaited.
            return Task.FromResult(Accept(Input));
        }
    }
}
