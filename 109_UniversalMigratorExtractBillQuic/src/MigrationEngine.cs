/*
 * Defines the engine's custom work as one phase of 27 agent invocations. There is one agent per
 * legacy entity, with entries and templates appearing as activity agents, plus custom-field and
 * general static-data agents. The engine is typed with the Localizer declared alongside it.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.BillQuick.Agents;

namespace UniversalMigrator.Extract.BillQuick
{
    class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            // CreatePhases gets a single-element array, so every agent sits in the same phase.
            // InvokeAgent<T>() turns each agent type into an action, and supporting another entity
            // means adding its agent to this list.
            return CreatePhases(new IMigrationEnginePhase[]
            {
                CreatePhase(new IMigrationEngineAction[] { InvokeAgent<ChartOfAccountAgent>(), InvokeAgent<ChartOfAccountCategoryAgent>(), InvokeAgent<ClientAgent>(), InvokeAgent<ClientContactAgent>(), InvokeAgent<ContactCategoryAgent>(), InvokeAgent<ContactCategoryDetailAgent>(), InvokeAgent<CurrencyAgent>(), InvokeAgent<CustomPresetBillingTypeAgent>(), InvokeAgent<CustomPresetInvoiceTypeAgent>(), InvokeAgent<CustomPresetStatementTypeAgent>(), InvokeAgent<ExpenseActivityAgent>(), InvokeAgent<ExpenseActivityTemplateAgent>(), InvokeAgent<FeeScheduleAgent>(), InvokeAgent<FeeScheduleDetailAgent>(), InvokeAgent<MatterAgent>(), InvokeAgent<MatterCategoryAgent>(), InvokeAgent<MatterCategoryDetailAgent>(), InvokeAgent<OfficeAgent>(), InvokeAgent<TermsAgent>(), InvokeAgent<TimeActivityAgent>(), InvokeAgent<TimeActivityTemplateAgent>(), InvokeAgent<TransactionAgent>(), InvokeAgent<UserCategoryAgent>(), InvokeAgent<UserCategoryDetailAgent>(), InvokeAgent<UserAgent>(), InvokeAgent<CustomFieldStaticDataAgent>(), InvokeAgent<StaticDataAgent>() })
            });
        }
    }
}
