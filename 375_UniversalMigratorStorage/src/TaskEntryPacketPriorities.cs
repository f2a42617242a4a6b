/*
 * Parses priority names, or the digits 1 to 3, into a priority, ignoring case.
 */
namespace UniversalMigrator.Storage;

public static class TaskEntryPacketPriorities
{
	#region Parse.
	public static TaskEntryPacketPriority Parse(string? Input, TaskEntryPacketPriority? Unknown = default)
	{
		// Unmatched input, including null or " High" with a leading space, gives Unknown, or the
		// enum's zero value when Unknown is null.
		return Input?.ToUpperInvariant() switch
		{
			@"HIGH" => TaskEntryPacketPriority.High,
			@"1" => TaskEntryPacketPriority.High,
			@"NORMAL" => TaskEntryPacketPriority.Normal,
			@"2" => TaskEntryPacketPriority.Normal,
			@"LOW" => TaskEntryPacketPriority.Low,
			@"3" => TaskEntryPacketPriority.Low,
			_ => Unknown ?? default,
		};
	}
	#endregion
}
