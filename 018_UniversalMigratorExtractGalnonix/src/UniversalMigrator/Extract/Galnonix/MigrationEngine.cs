using System.Collections.Generic;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Galnonix.Agents;

namespace UniversalMigrator.Extract.Galnonix;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the API through
	/// the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<TagAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<RateClassAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<ActivityTimeTemplateAgent>(),
			InvokeAgent<ActivityExpenseTemplateAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<GlBankAccountAgent>(),
			InvokeAgent<GlCategoryAgent>()));
}
