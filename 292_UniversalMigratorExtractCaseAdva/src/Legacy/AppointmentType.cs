/*
 * Lists appointment kinds; Unknown (0) is the default and is distinct from None (1).
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal enum AppointmentType
{
	Unknown,
	None,
	Meeting,
	Phone,
	Hearing,
	Motion,
	Intake,
	Personal
}
