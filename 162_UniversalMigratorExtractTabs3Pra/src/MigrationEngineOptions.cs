/*
 * Holds the settings for one Tabs3 PracticeMaster extraction run. There is one Include_* section
 * for each kind of record the agents can write, and the target database comes from the base
 * record. InvokeAsync hands this record itself to the engine, so the agents see the values it
 * holds at that moment. Every member is init-only, so a changed set of options is made by copying,
 * for example with a with expression.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// The sections are sorted by name, not by the order in which the engine runs its agents. Each
	/// starts as a new instance, so none is null unless an initializer sets it to null. A section
	/// that a caller leaves out keeps its type's own defaults.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; } = new();
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; } = new();
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
	public Include_Communication Include_Communication { get; init; } = new();
	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; } = new();
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_DocumentContent_RootPath Include_DocumentContent_RootPath { get; init; } = new();
	public Include_DocumentFile Include_DocumentFile { get; init; } = new();
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; } = new();
	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
	/// <summary>
	/// The matter sections sit in the middle of the list only because of the name order. The engine
	/// still lists MatterAgent before the agents whose records point at matters.
	/// </summary>
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	public Include_TaskEntry Include_TaskEntry { get; init; } = new();
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = new();
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
