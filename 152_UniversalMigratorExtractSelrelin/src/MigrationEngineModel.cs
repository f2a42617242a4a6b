/*
 * Holds the settings a WPF screen binds to for a Selrelin extraction run and turns them into a
 * MigrationEngineOptions object. Seven activity-type switches are added on top of the settings
 * inherited from ExtractorDataModel. Include_All_Properties exposes these switches as
 * getter/setter pairs together with the inherited pairs, and ToOptions copies every setting into
 * the options object the engine uses. The model must be filled in before ToOptions is called,
 * because values changed afterwards are not carried into an options object that was already built.
 */
using PostSharp.Patterns.Model;
using System;
using System.Collections.Generic;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Selrelin.Wpf;

/// <summary>
/// The PostSharp NotifyPropertyChanged aspect raises PropertyChanged when the virtual
/// auto-properties below change, so bound controls update without hand-written setters.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel : ExtractorDataModel
{
    /// <summary>
    /// Overrides the application name that the base class reads; it is fixed for this extractor.
    /// </summary>
    protected override string AppName => "Selrelin";
    /// <summary>
    /// Each flag selects one Selrelin activity type and starts as false, so that group is left out
    /// unless it is switched on.
    /// </summary>
    public virtual bool Include_Activities_Appointments { get; set; }
    public virtual bool Include_Activities_LscOtherServices { get; set; }
    public virtual bool Include_Activities_MailLogs { get; set; }
    public virtual bool Include_Activities_MatterNotes { get; set; }
    public virtual bool Include_Activities_Ticklers { get; set; }
    public virtual bool Include_Activities_TimelineTasks { get; set; }
    public virtual bool Include_Activities_TimeEntries { get; set; }

    /// <summary>
    /// Each key reads one flag and its value writes that flag, so code holding the dictionary can
    /// read or set every flag without naming them.
    /// </summary>
    protected override Dictionary<Func<bool>, Action<bool>> Include_All_Properties()
    {
        // Delegate keys compare by reference, and each lambda here is a separate instance, so the
        // seven entries cannot collide.
        var d = new Dictionary<Func<bool>, Action<bool>>
        {
            { () => Include_Activities_Appointments, x => Include_Activities_Appointments = x },
            { () => Include_Activities_LscOtherServices, x => Include_Activities_LscOtherServices = x },
            { () => Include_Activities_MailLogs, x => Include_Activities_MailLogs = x },
            { () => Include_Activities_MatterNotes, x => Include_Activities_MatterNotes = x },
            { () => Include_Activities_Ticklers, x => Include_Activities_Ticklers = x },
            { () => Include_Activities_TimelineTasks, x => Include_Activities_TimelineTasks = x },
            { () => Include_Activities_TimeEntries, x => Include_Activities_TimeEntries = x }
        };
        // Adds the pairs returned by the base override, so the result covers both the inherited
        // settings and these seven flags.
        d.Add(base.Include_All_Properties());
        return d;
    }

    /// <summary>
    /// Builds a new options object on each call from the current values: the license, the inherited
    /// settings read through the base-class accessor methods, and the seven activity flags copied
    /// directly.
    /// </summary>
    public MigrationEngineOptions ToOptions()
    {
        var x = new MigrationEngineOptions
        {
            License_Engine = License_Engine,
            Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
            Project_Create = IProject_Create(),
            Project_Database = IProject_Database(),
            Target_Database = ITarget_Database(),
            Target_TimeZone = IInclude_TargetTimeZone(),
            Include_User = IInclude_User(),
            Include_PracticeArea = IInclude_PracticeArea(),
            Include_Contact = IInclude_Contact(),
            Include_ContactEmailAddress = IInclude_ContactEmailAddress(),
            Include_ContactPhoneNumber = IInclude_ContactPhoneNumber(),
            Include_ContactPostalAddress = IInclude_ContactPostalAddress(),
            Include_ContactNote = IInclude_ContactNote(),
            Include_ContactCustomFieldDefinition = IInclude_ContactCustomFieldDefinition(),
            Include_ContactCustomFieldPreset = IInclude_ContactCustomFieldPreset(),
            Include_ContactCustomFieldValue = IInclude_ContactCustomFieldValue(),
            Include_Matter = IInclude_Matter(),
            Include_MatterParticipatingContact = IInclude_MatterParticipatingContact(),
            Include_MatterNote = IInclude_MatterNote(),
            Include_MatterStage = IInclude_MatterStage(),
            Include_MatterCustomFieldDefinition = IInclude_MatterCustomFieldDefinition(),
            Include_MatterCustomFieldPreset = IInclude_MatterCustomFieldPreset(),
            Include_MatterCustomFieldValue = IInclude_MatterCustomFieldValue(),
            Include_DocumentCategory = IInclude_DocumentCategory(),
            Include_DocumentFile = IInclude_DocumentFile(),
            Include_DocumentFileVersion_Latest = IInclude_DocumentFileVersion_Latest(),
            Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath(),
            Include_TaskEntry = IInclude_TaskEntry(),
            Include_TaskEntryAssignedToUser = IInclude_TaskEntryAssignedToUser(),
            Include_TaskEntryRelatedMatter = IInclude_TaskEntryRelatedMatter(),
            Include_TimeActivity_Unbilled = IInclude_TimeActivity_Unbilled(),
            Include_CalendarEntry = IInclude_CalendarEntry(),
            Include_CalendarEntryRelatedMatter = IInclude_CalendarEntryRelatedMatter(),
            Include_CalendarEntryParticipatingUser = IInclude_CalendarEntryParticipatingUser(),
            Include_Activities_Appointments = Include_Activities_Appointments,
            Include_Activities_LscOtherServices = Include_Activities_LscOtherServices,
            Include_Activities_MailLogs = Include_Activities_MailLogs,
            Include_Activities_MatterNotes = Include_Activities_MatterNotes,
            Include_Activities_Ticklers = Include_Activities_Ticklers,
            Include_Activities_TimelineTasks = Include_Activities_TimelineTasks,
            Include_Activities_TimeEntries = Include_Activities_TimeEntries
        };
        // The returned object is not tied to this model, so later edits here do not change it.
        return x;
    }
}
