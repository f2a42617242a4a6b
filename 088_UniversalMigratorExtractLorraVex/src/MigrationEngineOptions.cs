/*
 * Carries the settings of one extraction from the legacy database and starts it. Agents such as
 * PracticeAreaAgent take the Include_ option of their own name as a required property and emit
 * nothing while it is off. InvokeAsync hands the whole record to a new MigrationEngine, whose
 * results the caller streams.
 */
using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LorraVex;

/// <summary>
/// Options of one extraction from the legacy database: the database to read and one Include_ option
/// for each kind of record the agents bring across.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Every option starts as null, which default! hides from nullable checks, so each one has to
	/// be assigned before an agent that requires it reads it.
	/// </summary>
	public Include_Contact Include_Contact { get; init; } = default!;
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = default!;
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = default!;
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = default!;
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = default!;
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = default!;
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; } = default!;
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; } = default!;
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = default!;
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = default!;
	public Include_DocumentFile Include_DocumentFile { get; init; } = default!;
	public Include_DocumentFileNote Include_DocumentFileNote { get; init; } = default!;
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; } = default!;
	public Include_InsurancePolicy Include_InsurancePolicy { get; init; } = default!;
	public Include_InsurancePolicyParticipatingContact Include_InsurancePolicyParticipatingContact { get; init; } = default!;
	public Include_InsurancePolicyRelatedMatter Include_InsurancePolicyRelatedMatter { get; init; } = default!;
	public Include_Matter Include_Matter { get; init; } = default!;
	public Include_MatterCategory Include_MatterCategory { get; init; } = default!;
	public Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { get; init; } = default!;
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = default!;
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = default!;
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = default!;
	public Include_MatterNote Include_MatterNote { get; init; } = default!;
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = default!;
	/// <summary>
	/// PracticeAreaAgent, TaskEntryAgent and UserAgent each pass the option of their own name to
	/// FlagOptions.IsEnabled before yielding any frame.
	/// </summary>
	public Include_PracticeArea Include_PracticeArea { get; init; } = default!;
	public Include_TaskEntry Include_TaskEntry { get; init; } = default!;
	public Include_User Include_User { get; init; } = default!;

	public MigrationEngineOptions()
	{
	}

	/// <summary>
	/// Each call builds a new MigrationEngine and hands it this record, so two runs of the same
	/// options never share an engine.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
