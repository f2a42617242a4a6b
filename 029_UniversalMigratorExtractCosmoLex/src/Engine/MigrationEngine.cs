using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CosmoLex.Agents;

namespace UniversalMigrator.Extract.CosmoLex;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose caches and queries read the
	/// service through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserUserAgent>(),
			InvokeAgent<UserAttorneyAgent>(),
			InvokeAgent<UserTimekeeperAgent>(),
			InvokeAgent<TimeActivityTemplateAgent>(),
			InvokeAgent<TextSnippetAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<CustomFieldGroupAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<InvoiceDocumentContentAgent>(),
			InvokeAgent<DocumentContentAgent>()));
}
