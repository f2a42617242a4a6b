/*
 * Holds the default action group and priority numbers, and derives a number from the current
 * action group for success and for failure.
 */
using static System.Math2;
using static UniversalMigrator.Storage.FrameActionDefaults;

namespace UniversalMigrator.Storage;

public static class FrameActionDefaults
{
    public const long Group = 5000;
    public const long Priority = 5000;
    private const int OnSuccess = 100;
    private const int OnAttempt = 1;

    public static long Number_OnSuccess(long Current_Action_Group) => Ceiling(Current_Action_Group - OnAttempt - OnSuccess, OnSuccess);

	/// <summary>
	/// Failure steps back by one attempt: group 5000 gives 4999.
	/// </summary>
	public static long Number_OnFailure(long Current_Action_Group) => Current_Action_Group - OnAttempt;
}
