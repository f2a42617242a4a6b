using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in first, then the signed-in users, whose default client the list caches read through;
	/// the extracting agents share the last phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<PersonCustomFieldDefinitionAgent>(),
			InvokeAgent<CompanyCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<PersonContactAgent>(),
			InvokeAgent<PersonCustomFieldValueAgent>(),
			InvokeAgent<CompanyContactAgent>(),
			InvokeAgent<CompanyCustomFieldValueAgent>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterTrustAccountBalanceAgent>(),
			InvokeAgent<FeedNoteAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<FeeActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
