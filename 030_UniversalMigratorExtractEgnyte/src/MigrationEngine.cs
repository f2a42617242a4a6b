using UniversalMigrator.Common.Egnyte.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Egnyte.Agents;

namespace UniversalMigrator.Extract.Egnyte;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in first, then the signed-in user, whose client the caches read through; the extracting
	/// agents share the last phase, the custom field groups ahead of the documents whose values use
	/// them.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<GroupAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<CustomFieldGroupAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
