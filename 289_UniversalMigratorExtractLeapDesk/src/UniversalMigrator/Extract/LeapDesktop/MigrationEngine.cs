/*
 * Declares the engine's own phase layout for the LeapDesktop source as three phases, built from
 * agents named only by their type arguments. The first phase is a locked phase with five
 * authentication agents. The second is a locked phase with the single ApiClientInfoAgent. The
 * third is an ordinary phase with the remaining 44 agents. How each phase is run and how locking
 * works are left to MigrationEngineBase.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.LeapDesktop.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LeapDesktop
{
    /// <summary>
    /// Supplies MigrationEngineOptions and Localizer as the base class's type arguments, and
    /// overrides only the hook that lists custom phases.
    /// </summary>
    class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// Builds a new phase sequence on each call from generic InvokeAgent calls, so an agent is
        /// added or removed by editing the list below.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            // The phases are passed in a fixed order: authentication first, then client info, then
            // everything else. Moving an agent between the two CreateLockedPhase groups and the
            // CreatePhase group changes which kind of phase the base class sees it in. The third
            // group also fixes the listing order of its agents, such as MatterAgent appearing
            // before the matter custom-field and trust agents.
            return CreatePhases
            (
                CreateLockedPhase
                (
                    InvokeAgent<ApiClientAuthenticationAgent>(),
                    InvokeAgent<AccessTokenAuthenticationAgent>(),
                    InvokeAgent<BotClickerAuthenticationAgent>(),
                    InvokeAgent<UserAuthenticationAgent>(),
                    InvokeAgent<UserCsvAuthenticationAgent>()
                ),
                CreateLockedPhase(InvokeAgent<ApiClientInfoAgent>()),
                CreatePhase
                (
                    InvokeAgent<LibraryFolderAgent>(),
                    InvokeAgent<LibraryDocumentAgent>(),
                    InvokeAgent<OfficeLedgerTransactionAgent>(),
                    InvokeAgent<ActivityAgent>(),
                    InvokeAgent<AnticipatedDisbursementAgent>(),
                    InvokeAgent<ExpenseActivityAgent>(),
                    InvokeAgent<InvoiceAgent>(),
                    InvokeAgent<ActivityTemplateAgent>(),
                    InvokeAgent<ExpenseActivityTemplateAgent>(),
                    InvokeAgent<CalendarEntryAgent_Appointments>(),
                    InvokeAgent<CalendarEntryAgent_CriticalDates>(),
                    InvokeAgent<TaskEntryAgent>(),
                    InvokeAgent<CardContactAgent>(),
                    InvokeAgent<CardContactNoteAgent>(),
                    InvokeAgent<CardContactRelationshipAgent>(),
                    InvokeAgent<DocumentFileAgent_Card>(),
                    InvokeAgent<DocumentFileAgent_Precedent_Custom>(),
                    InvokeAgent<DocumentFileAgent_Precedent_Default>(),
                    InvokeAgent<DocumentContentAgent>(),
                    InvokeAgent<PersonContactAgent>(),
                    InvokeAgent<PersonContactNoteAgent>(),
                    InvokeAgent<PersonContactCustomFieldDefinitionAgent>(),
                    InvokeAgent<PersonContactCustomFieldValueAgent>(),
                    InvokeAgent<BillingCategoryCustomFieldDefinitionAgent>(),
                    InvokeAgent<ReportingGroupCustomFieldDefinitionAgent>(),
                    InvokeAgent<MatterAgent>(),
                    InvokeAgent<TableCustomFieldDefinitionAgent>(),
                    InvokeAgent<MatterCustomFieldPreset_FromMatterTypes>(),
                    InvokeAgent<MatterCustomFieldValueAgent>(),
                    InvokeAgent<MatterOriginatingUserAgent>(),
                    InvokeAgent<MatterParticipatingContactAgent>(),
                    InvokeAgent<MatterStageAgent>(),
                    InvokeAgent<GlBankAccountAgent>(),
                    InvokeAgent<MatterInterestBearingDepositTransactionAgent>(),
                    InvokeAgent<MatterTrustTransactionAgent>(),
                    InvokeAgent<CustomFieldDefinitionAgent>(),
                    InvokeAgent<StaticDataAgent>(),
                    InvokeAgent<PracticeAreaAgent_FromMatterCategories>(),
                    InvokeAgent<PracticeAreaAgent_FromMatterTypes>(),
                    InvokeAgent<UserAgent>(),
                    InvokeAgent<RateClassAgent>(),
                    InvokeAgent<RateClassAssignedToContactAgent>(),
                    InvokeAgent<RateClassAssignedToMatterAgent>(),
                    InvokeAgent<TestCodeAgent>()
                )
            );
        }
    }
}
