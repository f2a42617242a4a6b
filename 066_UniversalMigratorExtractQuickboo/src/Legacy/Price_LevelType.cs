/*
 * Price level kinds: Unknown is 0, FixedPercent 1, PerItem 2.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal enum Price_LevelType { Unknown = 0, FixedPercent, PerItem }
