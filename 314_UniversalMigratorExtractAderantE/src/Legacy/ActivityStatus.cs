namespace UniversalMigrator.Extract.AderantExpert.Legacy;

public enum ActivityStatus
{
    /// <summary>
    /// Zero is the enum default, so unset or unmapped statuses read as Unknown.
    /// </summary>
    Unknown = 0,

    Billed = 1,

    PreBilled = 2,

    Reviewed = 3,

    NotReviewed = 4,

    Deleted = 5,

    /// <summary>
    /// A status that callers name and the list above lacks: an activity not yet released for billing.
    /// </summary>
    Unreleased = 6,
}
