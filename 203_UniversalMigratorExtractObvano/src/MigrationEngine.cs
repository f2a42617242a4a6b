using UniversalMigrator.Common.Obvano.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Obvano.Agents;

namespace UniversalMigrator.Extract.Obvano;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the service
	/// through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<SessionTokenAuthenticationAgent>(),
			InvokeAgent<ServiceTokenAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<ActivityTemplateAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactBillingAddressAgent>(),
			InvokeAgent<ContactEmailAddressAgent>(),
			InvokeAgent<ContactPhoneNumberAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<UnbilledActivityAgent>(),
			InvokeAgent<StatementDocumentFileAgent>(),
			InvokeAgent<ActivityReportDocumentFileAgent>()));
}
