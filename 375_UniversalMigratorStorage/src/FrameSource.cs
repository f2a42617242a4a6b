namespace UniversalMigrator.Storage;

/// <summary>
/// FrameSource is an optional object dependent on <see cref="Frame"/> for holding latest meta information about the source of data
/// </summary>
public class FrameSource : OwnedMember
{
	//=========================================================================================================================
	#region CONSTRUCTORS

	#endregion
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public string Agent { get; set; } = string.Empty;
	/// <summary>
	/// Started is created up front so callers can set At without checking for null.
	/// </summary>
	public DateMember Started { get; set; } = new DateMember();
	/// <summary>
	/// A null Duration means no duration was recorded.
	/// </summary>
	public TimeSpan? Duration { get; set; }
	public string View_Url { get; set; } = string.Empty;
	public string Content { get; set; } = string.Empty;
	/// <summary>
	/// The source system that the frame was read from, where the agent names one.
	/// </summary>
	public string Provider { get; set; } = string.Empty;
	#endregion
	//=========================================================================================================================
	#region METHODS



	#endregion
}
