/*
 * Supplies the extraction engine for this migrator by listing the agents it runs. The engine
 * overrides the base engine's custom-phase hook and returns a phase list built from agent
 * invocations. All thirty-one agents sit in a single phase.
 */
namespace UniversalMigrator.Extract.ObleLin;

using System.Collections.Generic;
using UniversalMigrator.Core;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ObleLin.Agents;

class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Returns the phases this engine adds through the base class's override point. Each
    /// InvokeAgent entry names an agent type by its generic argument.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // The outer list holds one CreatePhase, so every agent here shares one phase. A new agent
        // needs its own InvokeAgent line in this list. A second CreatePhase entry in the outer
        // list would form a separate phase.
        return CreatePhases(
        [
            CreatePhase(
            [
                InvokeAgent<ActivityTagActivityCodeAgent>(),
                InvokeAgent<ActivityTagCategoryAgent>(),
                InvokeAgent<ActivityTagTaskCodeAgent>(),
                InvokeAgent<ActivityTemplateAgent>(),
                InvokeAgent<AddressAgent>(),
                InvokeAgent<APInvoiceAgent>(),
                InvokeAgent<ARPaymentAgent>(),
                InvokeAgent<BankAccountAgent>(),
                InvokeAgent<ChartOfAccountAgent>(),
                InvokeAgent<ContactAgent>(),
                InvokeAgent<CustomFieldDefinitionAgent>(),
                InvokeAgent<CustomFieldValueAgent>(),
                InvokeAgent<CustomPresetBillingCycleAgent>(),
                InvokeAgent<CustomPresetCurrencyAgent>(),
                InvokeAgent<CustomPresetDepartmentAgent>(),
                InvokeAgent<CustomPresetTaxReturnTypeAgent>(),
                InvokeAgent<CustomPresetVendorTypeAgent>(),
                InvokeAgent<GLTransactionAgent>(),
                InvokeAgent<InvoiceAgent>(),
                InvokeAgent<KeyFieldAgent>(),
                InvokeAgent<OfficeAgent>(),
                InvokeAgent<PracticeAreaAgent>(),
                InvokeAgent<RateClassAgent>(),
                InvokeAgent<RateClassCategoryAgent>(),
                InvokeAgent<TypeOfExpenseAgent>(),
                InvokeAgent<TransactionAgent>(),
                InvokeAgent<TransactionSessionAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<UserCategoryAgent>(),
                InvokeAgent<VendorAgent>(),
                InvokeAgent<StaticDataAgent>()
            ])
        ]);
    }
}
