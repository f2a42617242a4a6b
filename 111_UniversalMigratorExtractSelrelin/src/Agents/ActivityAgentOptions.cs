/*
 * Translates the engine-wide migration options into per-source activity conversion settings for
 * the activity agent. For each of seven legacy activity sources, the constructor keeps the
 * configured target types only when that source is switched on. It then exposes the same sets
 * keyed by source ActivityType in Converters. The agent's Include flag is derived from whether any
 * source has a target.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Selrelin.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Agents;

internal record ActivityAgentOptions : UniversalMigrator.Agents.ActivateEngineOption
{
    /// <summary>
    /// Each Include_ set lists the target types one legacy source converts into; an empty set means
    /// that source produces nothing.
    /// </summary>
    public ImmutableHashSet<ConvertToActivityType> Include_MatterNote { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
    public ImmutableHashSet<ConvertToActivityType> Include_LscOtherServices { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
    public ImmutableHashSet<ConvertToActivityType> Include_TimeActivity { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
    public ImmutableHashSet<ConvertToActivityType> Include_Ticklers { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
    public ImmutableHashSet<ConvertToActivityType> Include_Appointments { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
    public ImmutableHashSet<ConvertToActivityType> Include_TimelineTasks { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
    public ImmutableHashSet<ConvertToActivityType> Include_MailLog { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
    /// <summary>
    /// Holds the same seven sets keyed by source ActivityType, so callers can look up a record's
    /// targets by its type rather than by property name.
    /// </summary>
    public ImmutableDictionary<ActivityType, ImmutableHashSet<ConvertToActivityType>> Converters { get; init; } = ImmutableDictionary<ActivityType, ImmutableHashSet<ConvertToActivityType>>.Empty;

    /// <summary>
    /// Leaves every set empty and Include at its inherited default.
    /// </summary>
    public ActivityAgentOptions() { }
    public ActivityAgentOptions(MigrationEngineOptions Options)
    {
        var EmptyConcertTypes = ImmutableHashSet<ConvertToActivityType>.Empty;

        // The ConvertTo set is used only when its flag is true; a false flag, or a true flag with
        // a null set, both end as the empty set, e.g. MatterNotes true with ConvertTo null gives
        // an empty Include_MatterNote.
        Include_MatterNote = (Options.Include_Activities_MatterNotes ? Options.Include_Activities_MatterNotes_ConvertTo : null) ?? EmptyConcertTypes;
        Include_LscOtherServices = (Options.Include_Activities_LscOtherServices ? Options.Include_Activities_LscOtherServices_ConvertTo : null) ?? EmptyConcertTypes;
        Include_TimeActivity = (Options.Include_Activities_TimeEntries ? Options.Include_Activities_TimeEntries_ConvertTo : null) ?? EmptyConcertTypes;
        Include_Ticklers = (Options.Include_Activities_Ticklers ? Options.Include_Activities_Ticklers_ConvertTo : null) ?? EmptyConcertTypes;
        Include_Appointments = (Options.Include_Activities_Appointments ? Options.Include_Activities_Appointments_ConvertTo : null) ?? EmptyConcertTypes;
        Include_TimelineTasks = (Options.Include_Activities_TimelineTasks ? Options.Include_Activities_TimelineTasks_ConvertTo : null) ?? EmptyConcertTypes;
        Include_MailLog = (Options.Include_Activities_MailLogs ? Options.Include_Activities_MailLogs_ConvertTo : null) ?? EmptyConcertTypes;

        // Each source type appears once, so no key is repeated in the dictionary.
        Converters = new (ActivityType, ImmutableHashSet<ConvertToActivityType>)[] {
            (ActivityType.MatterNote, Include_MatterNote),
            (ActivityType.LscOtherService, Include_LscOtherServices),
            (ActivityType.TimeActivity, Include_TimeActivity),
            (ActivityType.Tickler, Include_Ticklers),
            (ActivityType.Appointment, Include_Appointments),
            (ActivityType.TimelineTask, Include_TimelineTasks),
            (ActivityType.MailLog, Include_MailLog)
        }.ToImmutableDictionary();

        // True when at least one source has a target type; a source switched on with an empty
        // ConvertTo set does not count.
        Include =
           Include_MatterNote.Count > 0
        || Include_LscOtherServices.Count > 0
        || Include_TimeActivity.Count > 0
        || Include_Ticklers.Count > 0
        || Include_Appointments.Count > 0
        || Include_TimelineTasks.Count > 0
        || Include_MailLog.Count > 0
        ;
    }
}
