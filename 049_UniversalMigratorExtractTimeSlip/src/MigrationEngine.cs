using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TimeSlips.Agents;

namespace UniversalMigrator.Extract.TimeSlips;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<TextSnippetAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<ContactAgent_ClientMatter>(),
			InvokeAgent<MatterAgent_ClientMatter>(),
			InvokeAgent<CustomFieldValueAgent_ContactMatter>(),
			InvokeAgent<CustomFieldValueAgent_User>(),
			InvokeAgent<RateClassAgent>(),
			InvokeAgent<ActivityTimeEntryTemplateAgent>(),
			InvokeAgent<ActivityExpenseEntryTemplateAgent>(),
			InvokeAgent<ActivityAgent>(),
			InvokeAgent<MatterTrustBalanceAgent>(),
			InvokeAgent<InvoiceAgent>()));
}
