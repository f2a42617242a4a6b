/*
 * Declares the Elite migration's custom phases. There is one phase, which invokes every Elite
 * agent by type, from static data and users through contacts, matters, rates and activities to
 * invoices and invoice-matter links.
 */
using UniversalMigrator.Extract.Elite.Agents;

namespace UniversalMigrator.Extract.Elite;

/// <summary>
/// The type arguments give the base engine its options and localizer types. An agent that is not
/// listed in the phase below is not among the phases this class adds.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its own caches, so all run in one phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<OfficeAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<ClientContactAgent>(),
			InvokeAgent<VendorContactAgent>(),
			InvokeAgent<VendorContactCustomFieldDefinitionAgent>(),
			InvokeAgent<VendorContactCustomFieldValueAgent>(),
			InvokeAgent<RelatedPartyContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterOriginationAgent>(),
			InvokeAgent<MatterParticipatingRelatedPartyContactAgent>(),
			InvokeAgent<RateClassAgent>(),
			InvokeAgent<ActivityTagCategoryAgent>(),
			InvokeAgent<ActivityTagAgent>(),
			InvokeAgent<TimeActivityTemplateAgent>(),
			InvokeAgent<ExpenseActivityTemplateAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<ArInvoiceRelatedMatterAgent>()));
}
