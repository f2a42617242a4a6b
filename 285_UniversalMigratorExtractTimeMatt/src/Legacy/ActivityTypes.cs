/*
 * Maps legacy activity text, TIME or EXP in any letter case, to an ActivityType; null or any other
 * text gives Unknown.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal static class ActivityTypes
{
	public static ActivityType Parse(string? Input)
	{
		ActivityType Output;
		switch (Input?.ToUpperInvariant())
		{
			case "TIME":
				{
					Output = ActivityType.TimeActivity;
					break;
				}
			case "EXP":
				{
					Output = ActivityType.ExpenseActivity;
					break;
				}
			default:
				{
					Output = ActivityType.Unknown;
					break;
				}
		}
		return Output;
	}
}
