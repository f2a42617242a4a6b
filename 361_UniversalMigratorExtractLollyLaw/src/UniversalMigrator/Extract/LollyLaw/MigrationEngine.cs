using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LollyLaw.Agents;

namespace UniversalMigrator.Extract.LollyLaw;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the service
	/// through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<GroupAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<ActivityCategoryAgent>(),
			InvokeAgent<ExpenseCategoryAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactRelatedContactAgent>(),
			InvokeAgent<ContactCommunicationAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<ActivityAgent>(),
			InvokeAgent<InvoiceAgent>()));
}
