using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FirmCentral.Agents;
using FirmCentralCommon = UniversalMigrator.Common.FirmCentral.Agents;

namespace UniversalMigrator.Extract.FirmCentral;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose agents read the service
	/// through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<FirmCentralCommon.BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<FirmCentralCommon.ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactAgent_Person>(),
			InvokeAgent<ContactAgent_Group>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterAgent_MyDocuments>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterParticipatingUserAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<DocumentFileAgent4>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<TimeActivityTemplateAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityTemplateAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<TrustAccountAgent>(),
			InvokeAgent<TrustBalanceAgent>(),
			InvokeAgent<BankAccountAgent>(),
			InvokeAgent<GlCategoryAgent>(),
			InvokeAgent<GlTransactionAgent>(),
			InvokeAgent<ApInvoiceAgent>(),
			InvokeAgent<ApPaymentAgent>(),
			InvokeAgent<TextSnippetAgent>()));
}
