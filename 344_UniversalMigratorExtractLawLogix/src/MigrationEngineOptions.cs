/*
 * Holds the settings of one LawLogix extraction run and starts that run. Each include property
 * keeps the value its initializer gives it, or its type's default when none is given. InvokeAsync
 * builds a new MigrationEngine over this record and passes on the logger and token. It then
 * returns the engine's results as a stream.
 */
using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LawLogix;

/// <summary>
/// Options of the LawLogix extraction: the legacy database (from the base) and one include filter for
/// each kind of data that the agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Each include property is init-only, so a run's options are fixed once the record is built. A
	/// changed copy comes from a with expression, which leaves this instance untouched.
	/// </summary>
	public Include_Contact Include_Contact { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_DocumentCategory Include_DocumentCategory { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileNote Include_DocumentFileNote { get; init; }

	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

	/// <summary>
	/// The folder that the documents' stored paths are relative to.
	/// </summary>
	public Include_DocumentContent_RootPath Include_DocumentContent_RootPath { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }

	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	/// <summary>
	/// A new engine is built on every call, so two runs of the same record share no engine.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
