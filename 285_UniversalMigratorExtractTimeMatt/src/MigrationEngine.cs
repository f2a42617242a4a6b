/*
 * Configures a migration engine that takes its general behaviour from MigrationEngineBase, bound
 * to this project's options and localizer types, and adds its own phases. The added work is one
 * phase that lists every extraction agent, from core records and custom field definitions and
 * values to static data.
 */
#region Usings directives
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TimeMatters.Agents;
#endregion
namespace UniversalMigrator.Extract.TimeMatters
{
    /// <summary>
    /// Only the project-specific phase list is overridden here; the other engine behaviour is
    /// inherited.
    /// </summary>
    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        #region Methods
        /// <summary>
        /// Gives the base engine its custom phases as one CreatePhases result holding one phase.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            // Because all agents sit in one phase, no phase boundary separates definition agents
            // from value agents. If one must finish before another starts, that agent has to move
            // into a separate CreatePhase entry.
            return CreatePhases([
                CreatePhase([
                    InvokeAgent<ActivityAgent>(),
                    InvokeAgent<ActivityCategoryAgent>(),
                    InvokeAgent<CalendarEntryAgent>(),
                    InvokeAgent<ContactAgent>(),
                    InvokeAgent<ContactCategoryAgent>(),
                    InvokeAgent<DocumentCategoryAgent>(),
                    InvokeAgent<DocumentFileAgent>(),
                    InvokeAgent<EmailCommunicationAgent>(),
                    InvokeAgent<EmailCommunicationDocumentAgent>(),
                    InvokeAgent<InvoiceAgent>(),
                    InvokeAgent<MatterAgent>(),
                    InvokeAgent<MatterCategoryParticipatingMatterAgent>(),
                    InvokeAgent<MatterStageAgent>(),
                    InvokeAgent<MatterParticipatingContactAgent>(),
                    InvokeAgent<MatterParticipatingUserAgent>(),
                    InvokeAgent<NoteAgent>(),
                    InvokeAgent<PracticeAreaAgent>(),
                    InvokeAgent<PostalMailCommunicationAgent>(),
                    InvokeAgent<PhoneCommunicationAgent>(),
                    InvokeAgent<RateClassAgent_Default>(),
                    InvokeAgent<TaskEntryAgent>(),
                    InvokeAgent<UserAgent>(),
                    InvokeAgent<ActivityCustomFieldDefinitionAgent>(),
                    InvokeAgent<CalendarEntryCustomFieldDefinitionAgent>(),
                    InvokeAgent<ContactCustomFieldDefinitionAgent>(),
                    InvokeAgent<MatterCustomFieldDefinitionAgent>(),
                    InvokeAgent<TaskEntryCustomFieldDefinitionAgent>(),
                    InvokeAgent<ActivityCustomFieldValueAgent>(),
                    InvokeAgent<CalendarEntryCustomFieldValueAgent>(),
                    InvokeAgent<ContactCustomFieldValueAgent>(),
                    InvokeAgent<MatterCustomFieldValueAgent>(),
                    InvokeAgent<TaskEntryCustomFieldValueAgent>(),
                    InvokeAgent<StaticDataAgent>()])]);
        }
        #endregion
    }
}
