using UniversalMigrator.Common.Quickbooks.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Quickbooks.Agents;

namespace UniversalMigrator.Extract.Quickbooks;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction; the extracting agents and the
	/// caches they share read the company through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<CustomerContactAgent>(),
			InvokeAgent<VendorContactAgent>(),
			InvokeAgent<MatterTrustAccountAgent>(),
			InvokeAgent<FeeActivityTemplateAgent>(),
			InvokeAgent<ActivityUnbilledTimeEntryAgent>(),
			InvokeAgent<ActivityUnbilledExpenseEntryAgent>(),
			InvokeAgent<ActivityBilledAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<InvoicePaymentAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
