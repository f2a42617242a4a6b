/*
 * Holds owned records of work done on a frame. FrameTask keeps the agent, start and update dates,
 * a running flag, a duration and a log. FrameHistory keeps a last update, a total duration and a
 * log. The task's debugger display flags IsRunning, and the history's display shows its log.
 */
namespace UniversalMigrator.Storage;

public class FrameTask : OwnedMember
{
	//=========================================================================================================================
	#region CONSTRUCTORS

	#endregion

	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public string Agent { get; set; } = string.Empty;
	/// <summary>
	/// Started and Updated are DateMember wrappers around a nullable date, so each starts as an
	/// empty wrapper, not null.
	/// </summary>
	public DateMember Started { get; set; } = new DateMember();
	public DateMember Updated { get; set; } = new DateMember();
	/// <summary>
	/// Appears in the debugger display as a flag named IsRunning.
	/// </summary>
	public bool IsRunning { get; set; }
	/// <summary>
	/// Stays null until a duration is set.
	/// </summary>
	public TimeSpan? Duration { get; set; }

	public string Log { get; set; } = string.Empty;
	#endregion
	//=========================================================================================================================
	#region METHODS

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Postfix.AddFlag(IsRunning, nameof(IsRunning));
	}



	#endregion
}

/// <summary>
/// Holds a log and a total duration, without the agent or running flag that FrameTask has.
/// </summary>
public class FrameHistory: OwnedMember
{

	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public DateMember Updated { get; set; } = new DateMember();
	public TimeSpan? Duration_Total { get;  set; }

	public string Log { get; set; } = string.Empty;
	#endregion
	//=========================================================================================================================
	#region METHODS

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The whole log text is added to the data part of the display.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Log);
	}
	#endregion
}
