namespace UniversalMigrator.Extract.Selrelin.Legacy;

/// <summary>
///     Define the type of activity being recorded.
/// </summary>
enum ActivityType {
    /// <summary>
    /// First member, so zero-valued or uninitialized fields read as Unknown.
    /// </summary>
    Unknown,

    MatterNote,

    LscOtherService,

    TimeActivity,

    Tickler,

    Appointment,

    TimelineTask,

    MailLog
}
