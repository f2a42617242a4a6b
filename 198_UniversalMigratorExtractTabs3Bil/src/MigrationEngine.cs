/*
 * Sets the custom migration phases for this extractor. All fourteen Tabs3 Billing extraction
 * agents are placed in one phase. That covers billed and unbilled expenses and time, tags,
 * templates, contacts, employees, invoices, matters, matter notes, offices, practice areas and
 * users. Each agent reads its own legacy records through the shared Agent base class.
 */
namespace UniversalMigrator.Extract.Tabs3Billing;

internal class MigrationEngine
    : Engine.MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<Engine.IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // There is only one CreatePhase entry here, so every agent belongs to the same phase.
        return CreatePhases([
            CreatePhase([
                InvokeAgent<Tabs3Billing.Agents.ActivityExpenseAgent_Billed>(),
                InvokeAgent<Tabs3Billing.Agents.ActivityExpenseAgent_Unbilled>(),
                InvokeAgent<Tabs3Billing.Agents.ActivityTagAgent>(),
                InvokeAgent<Tabs3Billing.Agents.ActivityTemplateAgent>(),
                InvokeAgent<Tabs3Billing.Agents.ActivityTimeAgent_Billed>(),
                InvokeAgent<Tabs3Billing.Agents.ActivityTimeAgent_Unbilled>(),
                InvokeAgent<Tabs3Billing.Agents.ContactAgent>(),
                InvokeAgent<Tabs3Billing.Agents.EmployeeAgent>(),
                InvokeAgent<Tabs3Billing.Agents.InvoiceAgent>(),
                InvokeAgent<Tabs3Billing.Agents.MatterAgent>(),
                InvokeAgent<Tabs3Billing.Agents.MatterNoteAgent>(),
                InvokeAgent<Tabs3Billing.Agents.OfficeAgent>(),
                InvokeAgent<Tabs3Billing.Agents.PracticeAreaAgent>(),
                InvokeAgent<Tabs3Billing.Agents.UserAgent>(),
            ]),
        ]);
    }
}
