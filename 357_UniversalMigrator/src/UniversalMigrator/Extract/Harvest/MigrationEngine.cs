using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Harvest.Agents;

namespace UniversalMigrator.Extract.Harvest;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose caches read the API through
	/// the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<CompanyContactAgent>(),
			InvokeAgent<PersonContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingUserAgent>(),
			InvokeAgent<DefaultRateClassAgent>(),
			InvokeAgent<FlatRateClassAgent>(),
			InvokeAgent<CustomRateClassAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>()));
}
