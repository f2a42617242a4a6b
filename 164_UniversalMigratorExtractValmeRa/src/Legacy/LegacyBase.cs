namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/// <summary>
/// Represents the base legacy record.
/// </summary>
abstract record LegacyBase : LegacyRecord<long>;
