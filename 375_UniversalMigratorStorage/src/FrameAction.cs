/*
 * Holds the group and priority numbers of a frame action as an owned member, and shows both in the
 * debugger display.
 */
namespace UniversalMigrator.Storage;

public class FrameAction : OwnedMember
{
	//=========================================================================================================================
	#region CONSTRUCTORS

	#endregion

	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public long Group { get; set; } = 5000;
	/// <summary>
	/// Group and Priority both start at 5000 when a caller does not set them.
	/// </summary>
	public long Priority { get; set; } = 5000;
	#endregion




	//=========================================================================================================================
	#region METHODS



	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The two values are appended to the base display's data part, each labelled with its
		// property name.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(Group, nameof(Group))
			.Data.AddExpression(Priority, nameof(Priority));
	}

	#endregion
}
