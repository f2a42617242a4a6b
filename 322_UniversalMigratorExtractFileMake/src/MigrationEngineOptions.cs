/*
 * Holds the settings of one FileMaker Pro extraction run and starts it. The record has one
 * Include_* section per kind of output, each created with its defaults. InvokeAsync passes the
 * whole record, with the caller's logger and token, to a new MigrationEngine. That engine runs its
 * single phase of agents and streams their results back to the caller as objects. Settings reach
 * the agents only through this record, so a section that is added here must also be read by the
 * agent that writes that output.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.FileMakerPro;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Each section starts as its own fresh instance, so a caller whose initializer sets only some
	/// sections still gets a non-null default for every other one. Because the setters are
	/// init-only, a section can change after construction only through a with-expression, which
	/// yields a new copy of the record.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();
	public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; init; } = new();
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
	public Include_Communication Include_Communication { get; init; } = new();
	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; } = new();
	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; } = new();
	public Include_CommunicationRelatedContact Include_CommunicationRelatedContact { get; init; } = new();
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; } = new();
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	public Include_TaskEntry Include_TaskEntry { get; init; } = new();
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; } = new();
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = new();
	/// <summary>
	/// A run that uses several differently configured sections needs the changed sections set at
	/// construction, since InvokeAsync reads this one record as it stands.
	/// </summary>
	public Include_User Include_User { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
