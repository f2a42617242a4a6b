/*
 * Supplies the simulation migration's custom sequence of work to the shared engine base class. The
 * only override returns twelve phases built with CreatePhases, each one a CreatePhase group of
 * InvokeAgent calls, one per agent type. The grouping follows a clear pattern: agents named for
 * base records sit in earlier phases than agents named for links between those records.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Simulation.Agents;

namespace UniversalMigrator.Inject.Simulation;

/// <summary>
/// The generic arguments tie this engine to MigrationEngineOptions and Localizer. Everything apart
/// from the phase list is inherited from MigrationEngineBase.
/// </summary>
internal class MigrationEngine: MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    #region Member functions

    /// <inheritdoc />
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // Phases are passed to CreatePhases in the order written, and agents keep their written
        // order inside each phase. Phase sizes are 12, 3, 3, 2, 12, 5, 2, 3, 2, 8, 5 and 2 agents.
        // Link agents come after both sides they connect: TagRelatedContactAgent is in phase
        // three, after TagAgent in phase one and ContactAgent in phase two. Custom field values in
        // phase eight follow contacts, matters and document files. Document notes in phase nine
        // follow the folders and files created in phase seven. A new agent should go into a phase
        // after every agent whose records it refers to, following this layout.
        return CreatePhases([
            CreatePhase([
                InvokeAgent<UserAgent>(),
                InvokeAgent<PracticeAreaAgent>(),
                InvokeAgent<TagAgent>(),
                InvokeAgent<TaskEntryCategoryAgent>(),
                InvokeAgent<CalendarEntryCategoryAgent>(),
                InvokeAgent<DocumentCategoryAgent>(),
                InvokeAgent<CustomFieldDefinitionAgent>(),
                InvokeAgent<TimeActivityTemplateAgent>(),
                InvokeAgent<ExpenseActivityTemplateAgent>(),
                InvokeAgent<FeeActivityTemplateAgent>(),
                InvokeAgent<ActivityTagAgent>(),
                InvokeAgent<FinancialAccountAgent>()
            ]),
            CreatePhase([
                InvokeAgent<ContactAgent>(),
                InvokeAgent<CustomFieldGroupAgent>(),
                InvokeAgent<CustomFieldDefinitionPicklistOptionAgent>()
            ]),
            CreatePhase([
                InvokeAgent<TagRelatedContactAgent>(),
                InvokeAgent<ContactRelatedContactAgent>(),
                InvokeAgent<CustomFieldGroupParticipatingCustomFieldDefinitionAgent>()
            ]),
            CreatePhase([
                InvokeAgent<MatterAgent>(),
                InvokeAgent<ContactNoteAgent>()
            ]),
            CreatePhase([
                InvokeAgent<TagRelatedMatterAgent>(),
                InvokeAgent<CalendarEntryAgent>(),
                InvokeAgent<CommunicationAgent>(),
                InvokeAgent<MatterNoteAgent>(),
                InvokeAgent<MatterParticipatingUserAgent>(),
                InvokeAgent<TaskEntryAgent>(),
                InvokeAgent<TextSnippetUserAgent>(),
                InvokeAgent<InvoiceAgent>(),
                InvokeAgent<TimeActivityAgent>(),
                InvokeAgent<ExpenseActivityAgent>(),
                InvokeAgent<FeeActivityAgent>(),
                InvokeAgent<DamageAgent>()
            ]),
            CreatePhase([
                InvokeAgent<TaskEntryAssignedToContactAgent>(),
                InvokeAgent<TaskEntryAssignedToUserAgent>(),
                InvokeAgent<TaskEntryRelatedMatterAgent>(),
                InvokeAgent<TaskEntryRelatedTaskEntryCategoryAgent>(),
                InvokeAgent<ArInvoiceRelatedMatterAgent>()
            ]),
            CreatePhase([
                InvokeAgent<DocumentFolderAgent>(),
                InvokeAgent<DocumentFileAgent>()
            ]),
            CreatePhase([
                InvokeAgent<ContactCustomFieldValueAgent>(),
                InvokeAgent<MatterCustomFieldValueAgent>(),
                InvokeAgent<DocumentFileCustomFieldValueAgent>()
            ]),
            CreatePhase([
                InvokeAgent<DocumentFileNoteAgent>(),
                InvokeAgent<DocumentFolderNoteAgent>()
            ]),
            CreatePhase([
                InvokeAgent<CommunicationRelatedDocumentFileAgent>(),
                InvokeAgent<CommunicationRelatedMatterAgent>(),
                InvokeAgent<CommunicationParticipatingContactAgent>(),
                InvokeAgent<CommunicationParticipatingUserAgent>(),
                InvokeAgent<CalendarEntryRelatedCalendarEntryCategoryAgent>(),
                InvokeAgent<CalendarEntryRelatedMatterAgent>(),
                InvokeAgent<CalendarEntryParticipatingContactAgent>(),
                InvokeAgent<CalendarEntryParticipatingUserAgent>()
            ]),
            CreatePhase([
                InvokeAgent<ContactEmailAddressAgent>(),
                InvokeAgent<ContactWebAddressAgent>(),
                InvokeAgent<ContactPostalAddressAgent>(),
                InvokeAgent<ContactMessengerAddressAgent>(),
                InvokeAgent<ContactPhoneNumberAgent>()
            ]),
            CreatePhase([
                InvokeAgent<MatterParticipatingContactAgent>(),
                InvokeAgent<GlActivityAgent>()
            ])
        ]);
    }

    #endregion
}
