/*
 * Defines the Seltalio injection run as an ordered list of phases, each invoking one or more
 * agents. The list opens with two locked phases, one for the four authentication agents and one
 * for API client info. Next come a type-description phase and a phase for custom field
 * definitions, note categories, practice areas, users and calendar entry categories. Contacts and
 * matters follow, each in its own phase. Custom field values, notes, participants and related
 * links for contacts, matters, calendar entries, communications and tasks come later. Invoices,
 * time and expense activities follow, and each of the two agents whose names begin with Dangerous
 * closes the list in its own phase.
 */
using JetBrains.Annotations;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Seltalio.Agents;

namespace UniversalMigrator.Inject.Seltalio;

[PublicAPI]
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // Order in this list is the only sequencing shown. ContactAgent sits in an earlier phase
        // than MatterAgent, and both come before the agents named for contact and matter values,
        // notes and participants. CalendarEntryAgent, CommunicationAgent and TaskEntryAgent also
        // come before their participating and related agents, so moving an agent to an earlier
        // phase changes what has already run when it starts.
        return CreatePhases([
            CreateLockedPhase([
                InvokeAgent<ApiClientAuthenticationAgent>(),
                InvokeAgent<AccessTokenAuthenticationAgent>(),
                InvokeAgent<BrowserAuthenticationAgent>(),
                InvokeAgent<UserAuthenticationAgent>(),
            ]),
            CreateLockedPhase([
                InvokeAgent<ApiClientInfoAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<DescribeAllTypesAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<CustomFieldDefinitionAgent>(),
                InvokeAgent<NoteCategoryAgent>(),
                InvokeAgent<PracticeAreaAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<CalendarEntryCategoryAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<ContactAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<MatterAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<ContactCustomFieldValueAgent>(),
                InvokeAgent<ContactNoteAgent>(),
                InvokeAgent<MatterCustomFieldValueAgent>(),
                InvokeAgent<MatterNoteAgent>(),
                InvokeAgent<MatterParticipatingContactAgent>(),
                InvokeAgent<MatterParticipatingUserAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<CalendarEntryAgent>(),
                InvokeAgent<CommunicationAgent>(),
                InvokeAgent<TaskEntryAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<CalendarEntryParticipatingContactAgent>(),
                InvokeAgent<CalendarEntryParticipatingUserAgent>(),
                InvokeAgent<CommunicationParticipatingContactAgent>(),
                InvokeAgent<CommunicationParticipatingUserAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<CalendarEntryRelatedContactAgent>(),
                InvokeAgent<TaskEntryRelatedContactAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<TaskEntryRelatedMatterAgent>(),
                InvokeAgent<CalendarEntryRelatedMatterAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<InvoiceAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<TimeActivityAgent>(),
                InvokeAgent<ExpenseActivityAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<DangerousUserStatusAgent>(),
            ]),
            CreatePhase([
                InvokeAgent<DangerousCommunicationFreezeAgent>(),
            ]),
        ]);
    }
}
