/*
 * Declares the Fentenia migration engine and its single custom phase, which invokes each
 * extraction agent of this source. The Localizer is bound as a generic argument, so its agent
 * names belong to this engine type.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Fentenia.Agents;

namespace UniversalMigrator.Extract.Fentenia;

class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Returns the phases this source adds. InvokeAgent takes the agent as a type argument, so
    /// every listed agent class must exist for this to compile.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // All thirty-two agents sit in one phase, so the phase list itself sets no boundary
        // between them. Any order inside the phase comes from how CreatePhase and the base engine
        // treat the list. A hard dependency would need a second CreatePhase in the outer list.
        return CreatePhases(
        [
            CreatePhase(
            [
                InvokeAgent<ActivityExpenseEntryAgent>(),
                InvokeAgent<ActivityTimeEntryAgent>(),
                InvokeAgent<BillingCodeAgent>(),
                InvokeAgent<EventCategoryAgent>(),
                InvokeAgent<EventEntryAgent>(),
                InvokeAgent<CommunicationAgent>(),
                InvokeAgent<CommunicationParticipatingContactAgent>(),
                InvokeAgent<CommunicationRelatedDocumentFileAgent>(),
                InvokeAgent<CommunicationRelatedMatterAgent>(),
                InvokeAgent<ContactAgent>(),
                InvokeAgent<ContactWebAddressAgent>(),
                InvokeAgent<ContactPhoneAddressAgent>(),
                InvokeAgent<ContactPostalAddressAgent>(),
                InvokeAgent<ContactRelatedAssistantAgent>(),
                InvokeAgent<ContactRelatedColleagueAgent>(),
                InvokeAgent<CustomFieldDefinitionAgent>(),
                InvokeAgent<CustomFieldGroupAgent>(),
                InvokeAgent<CustomFieldGroupParticipatingCustomFieldDefinitionAgent>(),
                InvokeAgent<CustomFieldValueAgent>(),
                InvokeAgent<DocumentFileAgent>(),
                InvokeAgent<DocumentCategoryAgent>(),
                InvokeAgent<FirmAgent>(),
                InvokeAgent<InvoiceAgent>(),
                InvokeAgent<MatterAgent>(),
                InvokeAgent<MatterParticipatingContactAgent>(),
                InvokeAgent<MatterCategoryParticipantAgent>(),
                InvokeAgent<NoteAgent>(),
                InvokeAgent<PracticeAreaAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<UtbmsActivityAgent>(),
                InvokeAgent<RecordMediaAgent>(),
                InvokeAgent<StaticDataAgent>()
            ])
        ]);
    }
}
