using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Lawcus.Agents;

namespace UniversalMigrator.Extract.Lawcus;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and the client check (one user per client, one shard, the chosen team) run locked
	/// before the extraction, whose caches and queries read the team's scope that they resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<UserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<GetValidApiClientAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<LeadSourceAgent>(),
			InvokeAgent<ContactTagAgent>(),
			InvokeAgent<MatterTagAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<TaskEntryCategoryAgent>(),
			InvokeAgent<ActivityTemplateAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<CommentAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<FeeActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<DocumentContentAgent>()));
}
