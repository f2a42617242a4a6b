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
	/// <summary>
	/// The local file that the agent read the item's content into, where it downloads one; not stored.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
	public string? Full_File_Path { get; set; }
	/// <summary>
	/// The kind of record that the agent makes of the item, where one source item gives several; not stored.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
	public string Secondary_Object_Type { get; set; } = string.Empty;
	#endregion
	//=========================================================================================================================
	#region METHODS



	#endregion
}
