/*
 * Parses a completion mark into a task stage.
 */
namespace UniversalMigrator.Storage;

public static class TaskEntryPacketStages
{
	#region Parse.
	public static TaskEntryPacketStage Parse(string? Input)
	{
		// An empty string means Incomplete, but null skips that arm and gives Unknown, as does any
		// other text.
		return Input?.ToUpperInvariant() switch
		{
			@"COMPLETE" => TaskEntryPacketStage.Complete,
			@"CLOSED" => TaskEntryPacketStage.Complete,
			@"X" => TaskEntryPacketStage.Complete,
			@"" => TaskEntryPacketStage.Incomplete,
			_ => TaskEntryPacketStage.Unknown,
		};
	}
	#endregion
}
