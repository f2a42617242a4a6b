/*
 * Holds the settings of one Liberate extraction and runs it. The record is filled once through
 * init-only properties. InvokeAsync then hands it, with the caller's logger and cancellation
 * token, to a new MigrationEngine and streams back the objects that engine yields.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Liberate;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agent writes.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Each section starts as a default instance, so none is null when the settings leave it out. A
	/// caller changes one with an object initializer or a with-expression; the with-expression
	/// yields a new record and leaves this one as it was.
	/// </summary>
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCategory Include_ContactCategory { get; init; } = new();
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	/// <summary>
	/// The sections are kept in alphabetical order by name, not in the order the engine lists its
	/// agents. A new section goes in its place by name.
	/// </summary>
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; } = new();
	public Include_DocumentFile Include_DocumentFile { get; init; } = new();
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	public Include_MatterStage Include_MatterStage { get; init; } = new();
	public Include_PracticeArea Include_PracticeArea { get; init; } = new();
	public Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { get; init; } = new();
	public Include_User Include_User { get; init; } = new();
	public Include_UserCategory Include_UserCategory { get; init; } = new();
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
