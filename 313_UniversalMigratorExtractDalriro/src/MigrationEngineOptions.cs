/*
 * Holds one init-only setting for each Include_ type from the Agents namespace and hands the whole
 * record to a new MigrationEngine when invoked. Callers fill the properties with an object
 * initializer or a with expression, because init accessors reject assignment after construction.
 * The record is then passed as it stands, along with the logger and cancellation token, so the
 * engine reads its settings from this instance. The Agents and Engine aliases are namespace
 * aliases, which is why the code uses the :: qualifier with them.
 */
using Agents = UniversalMigrator.Agents;
using Engine = UniversalMigrator.Engine;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Dalriro;

/// <summary>
/// Records can only derive from records, so equality covers every property, including the inherited
/// ones. A with copy therefore keeps all settings except those it overrides.
/// </summary>
public record MigrationEngineOptions : Engine::TargetMigrationEngineOptionsBase
{

	/// <summary>
	/// A property left out of the initializer keeps its type's default value, because nothing here
	/// assigns one.
	/// </summary>
	public Agents::Include_UserCategory Include_UserCategory { get; init; }

	public Agents::Include_User Include_User { get; init; }

	public Agents::Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

	public Agents::Include_Office Include_Office { get; init; }

	public Agents::Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { get; init; }

	public Agents::Include_OfficeParticipatingUser Include_OfficeParticipatingUser { get; init; }

	public Agents::Include_ContactCategory Include_ContactCategory { get; init; }

	public Agents::Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

	public Agents::Include_Contact Include_Contact { get; init; }

	public Agents::Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Agents::Include_ContactNote Include_ContactNote { get; init; }

	public Agents::Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Agents::Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	public Agents::Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

	public Agents::Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Agents::Include_MatterStage Include_MatterStage { get; init; }

	public Agents::Include_PracticeArea Include_PracticeArea { get; init; }

	public Agents::Include_Matter Include_Matter { get; init; }

	public Agents::Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Agents::Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Agents::Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

	public Agents::Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }

	public Agents::Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Agents::Include_MatterNote Include_MatterNote { get; init; }

	public Agents::Include_TaskEntryCategory Include_TaskEntryCategory { get; init; }

	public Agents::Include_TaskEntry Include_TaskEntry { get; init; }

	public Agents::Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; }

	public Agents::Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }

	public Agents::Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Agents::Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	public Agents::Include_Communication Include_Communication { get; init; }

	public Agents::Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }

	/// <summary>
	/// Overrides the base entry point. Each call builds a fresh MigrationEngine, so no engine
	/// instance is shared between calls. The call returns that engine's sequence directly, with
	/// this record, the logger and the token passed through unchanged.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
