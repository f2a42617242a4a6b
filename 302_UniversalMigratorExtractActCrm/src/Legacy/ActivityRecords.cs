namespace UniversalMigrator.Extract.ActCrm.Legacy;

/// <summary>
/// An activity, kept by its id in the activity cache.
/// </summary>
internal record Activity : LegacyRecord<Guid>;

/// <summary>
/// The type of an activity, kept by its id in the activity type cache.
/// </summary>
internal record ActivityType : LegacyRecord<Guid>;

/// <summary>
/// A company that takes part in an activity, kept by its id in the participant cache.
/// </summary>
internal record ActivityCompanyParticipant : LegacyRecord<Guid>;

/// <summary>
/// A person who takes part in an activity, kept by its id in the participant cache.
/// </summary>
internal record ActivityPersonParticipant : LegacyRecord<Guid>;

/// <summary>
/// A company, kept by its id in the company cache.
/// </summary>
internal record Company : LegacyRecord<Guid>;
