/*
 * Gives the shared migration engine, typed with this project's options and localizer, the set of
 * extraction agents to run, all grouped into a single phase.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Juris.Agents;

namespace UniversalMigrator.Extract.Juris
{
    /// <summary>
    /// An automation engine that runs through the phases for migration.
    /// </summary>
    class MigrationEngine
        : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// Overrides the base engine's hook for custom phases. The base class decides when this is
        /// called and how the returned phases are run.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            // One phase holds all 27 agents, each named only by its type, so adding an agent means
            // adding its type to this list. How agents inside a phase are ordered or run together
            // is left to CreatePhase and the base engine.
            return CreatePhases([
                CreatePhase([
                    InvokeAgent<ActivityExpenseEntryAgent_Billed>(),
                    InvokeAgent<ActivityExpenseEntryAgent_Unbilled>(),
                    InvokeAgent<ActivityTag1Agent>(),
                    InvokeAgent<ActivityTag2Agent>(),
                    InvokeAgent<ActivityTimeEntryAgent_Billed>(),
                    InvokeAgent<ActivityTimeEntryAgent_Unbilled>(),
                    InvokeAgent<AttachmentAgent>(),
                    InvokeAgent<ExpenseActivityTemplateAgent>(),
                    InvokeAgent<ContactAgent>(),
                    InvokeAgent<ContactAddressAgent>(),
                    InvokeAgent<ContactNoteAgent>(),
                    InvokeAgent<FinancialAccountAgent>(),
                    InvokeAgent<InvoiceAgent>(),
                    InvokeAgent<MatterAgent>(),
                    InvokeAgent<MatterNoteAgent>(),
                    InvokeAgent<MatterOriginationAgent>(),
                    InvokeAgent<MatterTrustBalanceAgent>(),
                    InvokeAgent<OfficeAgent>(),
                    InvokeAgent<PracticeAreaAgent>(),
                    InvokeAgent<RateClassAgent>(),
                    InvokeAgent<RateClassParticipatingUserAgent>(),
                    InvokeAgent<TextSnippetAgent>(),
                    InvokeAgent<UserAgent>(),
                    InvokeAgent<VendorAgent>(),
                    InvokeAgent<VendorNoteAgent>(),
                    InvokeAgent<CustomColumnAgent>(),
                    InvokeAgent<StaticDataAgent>()
                ])
            ]);
        }
    }
}
