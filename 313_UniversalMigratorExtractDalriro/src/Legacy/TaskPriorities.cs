/*
 * Maps ids 0 to 4 onto VeryLow through VeryHigh. Null or any other value, for example 7, gives
 * Unknown.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal static class TaskPriorities
{
	public static TaskPriority Parse(long? Id)
		=> Id switch
		{
			0 => TaskPriority.VeryLow,
			1 => TaskPriority.Low,
			2 => TaskPriority.Medium,
			3 => TaskPriority.High,
			4 => TaskPriority.VeryHigh,
			_ => TaskPriority.Unknown,
		};
}
