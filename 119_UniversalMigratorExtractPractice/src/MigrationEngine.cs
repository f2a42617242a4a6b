using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PracticeEvolve.Agents;

namespace UniversalMigrator.Extract.PracticeEvolve
{
    /// <summary>
    /// Migration engine that runs every agent for this source system in a single custom phase.
    /// </summary>
    class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// All agents share one phase, so the listed order is the only sequencing shown here.
        /// PracticeAreaAgent, JalravelMapAgent and StaticDataAgent come last, after the per-table
        /// agents. Any new agent must be added here as well as its table in LegacyDatabase, or its
        /// data is not processed.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
            => CreatePhases(CreatePhase(
                InvokeAgent<AccountAgent>(),
                InvokeAgent<AccountCategoryAgent>(),
                InvokeAgent<AddressesAgent>(),
                InvokeAgent<ClientAgent>(),
                InvokeAgent<ClientAssociateAgent>(),
                InvokeAgent<ClientLabelAgent>(),
                InvokeAgent<ClientPropertyValueAgent>(),
                InvokeAgent<ContactAgent>(),
                InvokeAgent<DisbursementAgent>(),
                InvokeAgent<DisbursementCategoryAgent>(),
                InvokeAgent<DocumentPacketAgent>(),
                InvokeAgent<EmployeeAgent>(),
                InvokeAgent<EmployeeClientAgent>(),
                InvokeAgent<EmployeeMatterAgent>(),
                InvokeAgent<EntityAgent>(),
                InvokeAgent<InvoiceAgent>(),
                InvokeAgent<InvoiceAllocationAgent>(),
                InvokeAgent<InvoiceItemAgent>(),
                InvokeAgent<LabelAgent>(),
                InvokeAgent<MatterAgent>(),
                InvokeAgent<MatterAssociateAgentAgent>(),
                InvokeAgent<MatterPropertyValueAgent>(),
                InvokeAgent<PropertyAgent>(),
                InvokeAgent<PropertyValueAgent>(),
                InvokeAgent<RateSetAgent>(),
                InvokeAgent<RoleAgent>(),
                InvokeAgent<SupplierAgent>(),
                InvokeAgent<TaskEntryTypeAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<UserRoleAgent>(),
                InvokeAgent<WorkItemEntryAgent>(),
                InvokeAgent<PracticeAreaAgent>(),
                InvokeAgent<JalravelMapAgent>(),
                InvokeAgent<StaticDataAgent>()));
    }
}
