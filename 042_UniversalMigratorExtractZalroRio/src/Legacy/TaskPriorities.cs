/*
 * Turns a nullable numeric code into a TaskPriority: 1, 2 and 3 map to Low, Normal and High, and
 * null or any other value gives Unknown.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy;
static class TaskPriorities
{
	public static TaskPriority Parse(long? Input)
	{
		var priority = TaskPriority.Unknown;

		if (Input is not null)
		{
			priority = Input.Value switch
			{
				1 => TaskPriority.Low,
				2 => TaskPriority.Normal,
				3 => TaskPriority.High,
				_ => TaskPriority.Unknown
			};
		}

		return priority;
	}
}
