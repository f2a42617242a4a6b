using UniversalMigrator.Common.EBillity.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.EBillity.Agents;

namespace UniversalMigrator.Extract.EBillity;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, which reads the tables of the export
	/// that the default client downloads (once, through the shared export cache).
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<ClientAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<TimeActivityTemplateAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<InvoiceDocumentFileAgent>()));
}
