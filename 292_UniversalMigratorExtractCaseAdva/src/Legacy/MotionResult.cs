/*
 * Lists the outcomes a motion can reach; Unknown (0) is the default.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal enum MotionResult
{
	Unknown,
	Pending,
	MotionGranted,
	MotionDenied,
	CaseSettled,
	CaseTried,
	Withdrawn,
	SetForHearing,
	CaseReturnedToCall
}
