/*
 * Turns a stored priority code into an EventEntryPriority: 1 to 4 map to Low through Urgent, and
 * any other value maps to Unknown.
 */
namespace UniversalMigrator.Extract.Abacus.Legacy
{
	internal static class EventEntryPriorities
	{
		public static EventEntryPriority Parse(long Input)
		{
			return (Input - 1) switch
			{
				0 => EventEntryPriority.Low,
				1 => EventEntryPriority.Normal,
				2 => EventEntryPriority.High,
				3 => EventEntryPriority.Urgent,
				_ => EventEntryPriority.Unknown
			};
		}
	}
}
