/*
 * Declares project-wide imports and an options record holding one init-only setting per
 * TeamConnect data category, each typed by a matching Include_ type, on top of the base target
 * options. Callers fill the settings through an object initializer or a with-expression, then call
 * InvokeAsync. That method hands the whole record, the logger and the cancellation token to a
 * fresh MigrationEngine and returns the engine's async sequence unchanged. The global usings apply
 * to every file in the compilation, and the IO and Path aliases let other files write IO.File or
 * Path.Combine without importing System.IO.
 */
global using System;
global using System.Collections;
global using System.Collections.Generic;
global using System.Linq;
global using System.Runtime;
global using System.Text;
global using System.Threading;
global using Framework;
global using UniversalMigrator.Agents;
global using UniversalMigrator.Engine;
global using UniversalMigrator.Extract.TeamConnect;
global using IO = System.IO;
global using Path = System.IO.Path;

namespace UniversalMigrator.Extract.TeamConnect;

/// <summary>
/// Because this record derives from another record, equality and with-copies cover every Include_
/// property along with the members of TargetMigrationEngineOptionsBase, so two option sets compare
/// equal only when all of them match.
/// </summary>
public record MigrationEngineOptions
    : TargetMigrationEngineOptionsBase
{
    /// <summary>
    /// Construction goes through this parameterless constructor plus an object initializer; any
    /// property left unset keeps its type's default value.
    /// </summary>
    public MigrationEngineOptions() {}
    
    /// <summary>
    /// Init-only accessors fix each setting once construction or a with-expression finishes, so
    /// changing one later means making a new copy.
    /// </summary>
    public Include_ContactCategory Include_ContactCategory
    {
        get; init;
    }
    public Include_Contact Include_Contact
    {
        get; init;
    }
    public Include_ContactPostalAddress Include_ContactPostalAddress
    {
        get; init;
    }
    public Include_ContactEmailAddress Include_ContactEmailAddress
    {
        get; init;
    }
    public Include_ContactPhoneNumber Include_ContactPhoneNumber
    {
        get; init;
    }
    public Include_ContactWebAddress Include_ContactWebAddress
    {
        get; init;
    }
    public Include_ContactRelatedContact Include_ContactRelatedContact
    {
        get; init;
    }
    public Include_ContactCategoryParticipatingContact
        Include_ContactCategoryParticipatingContact
    {
        get; init;
    }
    public Include_ContactNote Include_ContactNote
    {
        get; init;
    }
    public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
    {
        get; init;
    }
    public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
    {
        get; init;
    }
    public Include_ContactCustomFieldValue Include_ContactCustomFieldValue
    {
        get; init;
    }
    public Include_TaskEntry Include_TaskEntry
    {
        get; init;
    }
    public Include_TaskEntryCategory Include_TaskEntryCategory
    {
        get; init;
    }
    public Include_TaskEntryCategoryParticipatingTaskEntry
        Include_TaskEntryCategoryParticipatingTaskEntry
    {
        get; init;
    }
    public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser
    {
        get; init;
    }
    public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact
    {
        get; init;
    }
    public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter
    {
        get; init;
    }
    public Include_User Include_User
    {
        get; init;
    }
    public Include_UserCategory Include_UserCategory
    {
        get; init;
    }
    public Include_UserCategoryParticipatingUser
        Include_UserCategoryParticipatingUser
    {
        get; init;
    }
    public Include_PracticeArea Include_PracticeArea
    {
        get; init;
    }
    public Include_Matter Include_Matter
    {
        get; init;
    }
    public Include_MatterParticipatingContact Include_MatterParticipatingContact
    {
        get; init;
    }
    public Include_MatterCustomFieldDefinition
        Include_MatterCustomFieldDefinition
    {
        get; init;
    }
    public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
    {
        get; init;
    }
    public Include_CalendarEntry Include_CalendarEntry
    {
        get; init;
    }
    public Include_CalendarEntryCategory Include_CalendarEntryCategory
    {
        get; init;
    }
    public Include_CalendarEntryCategoryParticipatingCalendarEntry
        Include_CalendarEntryCategoryParticipatingCalendarEntry
    {
        get; init;
    }
    public Include_CalendarEntryRelatedMatter
        Include_CalendarEntryRelatedMatter
    {
        get; init;
    }
    
    /// <summary>
    /// Each call builds a new MigrationEngine, so this record keeps no engine state between runs;
    /// the sequence is returned as is, without being awaited or buffered here, and the token is
    /// passed straight through.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(
        ILogger Logger,
        CancellationToken Token
    )
        => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
