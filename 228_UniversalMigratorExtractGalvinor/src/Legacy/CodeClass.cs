/*
 * Groups codes into classes numbered 0 to 7; Unknown is the zero default.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum CodeClass
{
	Unknown = 0,
	Attorney = 1,
	Financial = 2,
	Productivity = 3,
	StaffCategory = 4,
	User = 5,
	Unknown_Q = 6,
	Unknown_R = 7
}
