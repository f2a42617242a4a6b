/*
 * Five kinds of additional address; Unknown is zero, so a default value reads as Unknown.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

internal enum AdditionalAddressKind { Unknown = 0, Email, Phone, Social, Web }
