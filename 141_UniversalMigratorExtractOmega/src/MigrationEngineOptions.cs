/*
 * Gathers the settings for one Omega extract run. The target base supplies the shared settings,
 * and each Include_* property holds the section for one kind of record or link between records.
 * InvokeAsync hands this whole record, with the logger and token, to a new MigrationEngine. The
 * run's output comes back as the async stream of objects that engine yields, so nothing is
 * produced until the caller enumerates it.
 */
using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Omega;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
    /// <summary>
    /// Every section starts as a new instance, so a section the caller does not set is still
    /// present rather than null. What a fresh section switches on by default is decided by that
    /// section's own type, not here.
    /// </summary>
    public Include_ActivityTag Include_ActivityTag { get; init; } = new();
    public Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { get; init; } = new();
    public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { get; init; } = new();
    public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
    public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; } = new();
    public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; } = new();
    public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();
    public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
    public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
    public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
    public Include_GlBankAccount Include_GlBankAccount { get; init; } = new();
    public Include_GlCategory Include_GlCategory { get; init; } = new();
    public Include_Matter Include_Matter { get; init; } = new();
    public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
    public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = new();
    public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
    public Include_MatterNote Include_MatterNote { get; init; } = new();
    public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
    public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
    public Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { get; init; } = new();
    public Include_PracticeArea Include_PracticeArea { get; init; } = new();
    public Include_Reminder Include_Reminder { get; init; } = new();
    public Include_ReminderRelatedCalendarEntry Include_ReminderRelatedCalendarEntry { get; init; } = new();
    public Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { get; init; } = new();
    public Include_TaskEntry Include_TaskEntry { get; init; } = new();
    public Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { get; init; } = new();
    public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
    public Include_TimeActivity Include_TimeActivity { get; init; } = new();
    public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; } = new();
    /// <summary>
    /// Like the others, this property is init-only on a record. Changing a section after
    /// construction therefore takes a with-expression, which gives a new options record and leaves
    /// the record already handed to an engine unchanged.
    /// </summary>
    public Include_User Include_User { get; init; } = new();

    /// <summary>
    /// Each call starts a fresh engine over these options.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
