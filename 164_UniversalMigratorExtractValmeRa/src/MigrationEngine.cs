using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ValmeRa.Agents;

namespace UniversalMigrator.Extract.ValmeRa;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// The access tokens come first: the database connection that their agent yields takes the
	/// place of Target_Database in the phases after it. Every other agent reads the legacy
	/// database through its own caches, so they share one phase, listed with the categories,
	/// ledger accounts, timekeepers (users and their rate classes) and definitions before the contacts and matters, and those before the
	/// records that point at them.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<TestCodeAgent>()),
		CreatePhase(
			InvokeAgent<ContactCategoryMajorClientAgent>(),
			InvokeAgent<ContactCategory_RoleAgent>(),
			InvokeAgent<ContactCategory_TypeAgent>(),
			InvokeAgent<GLMasterAgent>(),
			InvokeAgent<TimeKeeperAgent>(),
			InvokeAgent<TaskAndCalendarEntryTemplateAgent>(),
			InvokeAgent<CommonTemplateAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<TaxRegionPresetAgent>(),
			InvokeAgent<ClientAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<EntityParticipatingEntityAgent>(),
			InvokeAgent<CustomFieldValueAgent>(),
			InvokeAgent<CommonNoteAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<PaymentAgent>(),
			InvokeAgent<TimeEntryAgent>(),
			InvokeAgent<ExpenseEntryAgent>(),
			InvokeAgent<TaskAndCalendarEntryAgent>(),
			InvokeAgent<TrustTransaction1Agent>(),
			InvokeAgent<TrustTransaction2Agent>(),
			InvokeAgent<TrustTransaction3Agent>()));
}
