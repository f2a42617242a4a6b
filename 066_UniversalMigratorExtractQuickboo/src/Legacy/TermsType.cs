/*
 * Terms kinds: Unknown is 0, Standard 1, DateDriven 2.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal enum TermsType { Unknown = 0, Standard, DateDriven }
