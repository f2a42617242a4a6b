/*
 * Job statuses; Unknown at zero is separate from None, which is 1.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal enum JobStatus { Unknown = 0, None, Pending, Awarded, InProgress, Closed, NotAwarded }
