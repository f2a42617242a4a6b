/*
 * Maps a one-letter billing code from the legacy data to an ActivityBillingType value, matching
 * letters case-insensitively.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal static class ActivityBillingTypes
{
	public static ActivityBillingType Parse(string? Input)
	{
		ActivityBillingType Output;
		// A null input skips every case through the null-conditional call and falls to Unknown, as
		// does any unlisted letter; "e" gives Billable.
		switch (Input?.ToUpperInvariant())
		{
			case "E":
				{
					Output = ActivityBillingType.Billable;
					break;
				}
			case "L":
				{
					Output = ActivityBillingType.Billable_Later;
					break;
				}
			case "F":
				{
					Output = ActivityBillingType.Billable_Free;
					break;
				}
			case "N":
				{
					Output = ActivityBillingType.NonBillable;
					break;
				}
			default:
				{
					Output = ActivityBillingType.Unknown;
					break;
				}
		}
		return Output;
	}
}
