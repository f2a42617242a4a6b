/*
 * Supplies the extraction engine with its custom phases by overriding one base-class hook. That
 * hook returns a single phase that groups thirty agent invocations, one per data kind, from
 * activities and contacts to trust transactions and users; the base class decides how and in what
 * order the phase and its agents run.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TorviLia.Agents;

namespace UniversalMigrator.Extract.TorviLia
{
	/// <summary>
	/// The generic arguments bind the base engine to this extraction's own options and localizer
	/// types.
	/// </summary>
	internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
	{
		/// <summary>
		/// To add a data kind, add its agent invocation to this one phase's list; starting a second
		/// phase means a further CreatePhase entry in the outer collection.
		/// </summary>
		protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases
			() => CreatePhases(
			[
				CreatePhase(
				[
					InvokeAgent<ActivityTagACodeAgent>(),
							InvokeAgent<ActivityExpenseAgent>(),
							InvokeAgent<ActivityExpenseTemplateAgent>(),
							InvokeAgent<ActivityTimeAgent>(),
							InvokeAgent<ActivityTagLCodeAgent>(),
							InvokeAgent<BankAccountAgent>(),
							InvokeAgent<CalendarEntryAgent>(),
							InvokeAgent<ChartOfAccountAgent>(),
							InvokeAgent<ContactClientAgent>(),
							InvokeAgent<ContactClientPostalAgent>(),
							InvokeAgent<ContactClientPostalMailingListAgent>(),
							InvokeAgent<ContactMailingListPresetAgent>(),
							InvokeAgent<CustomFieldDefinitionAgent>(),
							InvokeAgent<ContactVendorAgent>(),
							InvokeAgent<Email_AddressAgent>(),
							InvokeAgent<InvoiceAgent>(),
							InvokeAgent<OfficesPresetAgent>(),
							InvokeAgent<MatterAgent>(),
							InvokeAgent<MatterCustomFieldDefinitionAgent>(), 
							InvokeAgent<MatterCustomFieldValueAgent>(), 
							InvokeAgent<MatterCustomPresetAgent>(),
							InvokeAgent<MatterNoteAgent>(), 
							InvokeAgent<UserCategoryAgent>(), 
							InvokeAgent<RateClassAgent>(),
							InvokeAgent<StaticDataAgent>(), 
							InvokeAgent<TextSnippetAgent>(), 
							InvokeAgent<TrustTransactionAgent>(), 
							InvokeAgent<TrustTransactionActivityAgent>(), 
							InvokeAgent<UserAgent>(),
							InvokeAgent<UserDepartmentPresetAgent>()
				]),
			]);
	}
}
