/*
 * Supplies the Worldox extract's custom migration phases to the shared engine base. Two phases are
 * built and returned together by CreatePhases. The first is made with CreateLockedPhase and
 * invokes the thirteen header agents. The second is made with CreatePhase and invokes twenty-seven
 * agents: entity agents, picklist and custom field value agents, then the matching Missing agents.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Worldox
{
    using Engine;
    using Agents;

    /// <summary>
    /// The base class is closed over this extract's options and localizer types, and only the phase
    /// list is overridden here.
    /// </summary>
    class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// The header phase is passed first, ahead of the agent phase. Within the second phase
        /// every Missing agent is listed after all the agents for contacts, matters, document
        /// categories, users and picklists 1 to 7. Adding an entity means adding its agent to the
        /// matching group here.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
            CreateLockedPhase(
                InvokeAgent<Contact_Header>(),
                InvokeAgent<Matter_Header>(),
                InvokeAgent<DocumentFile_Header>(),
                InvokeAgent<DocumentCategory1_Header>(),
                InvokeAgent<DocumentCategory2_Header>(),
                InvokeAgent<User_Header>(),
                InvokeAgent<Custom1_Header>(),
                InvokeAgent<Custom2_Header>(),
                InvokeAgent<Custom3_Header>(),
                InvokeAgent<Custom4_Header>(),
                InvokeAgent<Custom5_Header>(),
                InvokeAgent<Custom6_Header>(),
                InvokeAgent<Custom7_Header>()
                ),
            CreatePhase(
                InvokeAgent<ContactAgent>(),
                InvokeAgent<MatterAgent>(),
                InvokeAgent<DocumentFileAgent>(),
                InvokeAgent<DocumentFileVersionNoteAgent>(),
                InvokeAgent<DocumentCategory1Agent>(),
                InvokeAgent<DocumentCategory2Agent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<CustomFieldDefinitionPicklist1Agent>(),
                InvokeAgent<CustomFieldDefinitionPicklist2Agent>(),
                InvokeAgent<CustomFieldDefinitionPicklist3Agent>(),
                InvokeAgent<CustomFieldDefinitionPicklist4Agent>(),
                InvokeAgent<CustomFieldDefinitionPicklist5Agent>(),
                InvokeAgent<CustomFieldDefinitionPicklist6Agent>(),
                InvokeAgent<CustomFieldDefinitionPicklist7Agent>(),
                InvokeAgent<CustomFieldValueAgent>(),
                InvokeAgent<MissingContactAgent>(),
                InvokeAgent<MissingMatterAgent>(),
                InvokeAgent<MissingDocumentCategory1Agent>(),
                InvokeAgent<MissingDocumentCategory2Agent>(),
                InvokeAgent<MissingUserAgent>(),
                InvokeAgent<MissingCustomFieldDefinition1PicklistOptionAgent>(),
                InvokeAgent<MissingCustomFieldDefinition2PicklistOptionAgent>(),
                InvokeAgent<MissingCustomFieldDefinition3PicklistOptionAgent>(),
                InvokeAgent<MissingCustomFieldDefinition4PicklistOptionAgent>(),
                InvokeAgent<MissingCustomFieldDefinition5PicklistOptionAgent>(),
                InvokeAgent<MissingCustomFieldDefinition6PicklistOptionAgent>(),
                InvokeAgent<MissingCustomFieldDefinition7PicklistOptionAgent>())
            );
    }
}
