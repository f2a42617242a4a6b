/*
 * Entity kinds, with Unknown at zero as the default value.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal enum EntityType { Unknown = 0, Employee, Customer, Vendor, OtherName }
