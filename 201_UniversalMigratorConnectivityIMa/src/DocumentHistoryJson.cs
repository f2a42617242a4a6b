/*
 * Holds one entry of a document's history: the activity, who did it and when, which document and
 * version it concerns, and where it came from. The debugger display sums it up by activity, user
 * and date.
 */
using System.Runtime;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentHistoryJson : JsonRecord<string>
{
	#region Properties

	public string? Activity { get; init; }
	public long Activity_Code { get; init; }
	public DateTimeOffset Activity_Date { get; init; }
	public string? App_Id { get; init; }
	public string? Application_Name { get; init; }
	public string? Comments { get; init; }
	public long Document_Number { get; init; }
	public long Duration { get; init; }
	public bool Has_Journal { get; init; }
	public string? Location { get; init; }
	public long Pages_Printed { get; init; }
	public string? User { get; init; }
	public string? User_Fullname { get; init; }
	public long Version { get; init; }

	#endregion

	#region Overrides of JsonRecord<string>

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The display lists the activity kind first, then the user's full name, then the activity
		// date as a suffix. Each part is appended after whatever the base builder already
		// produced.
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Activity).Data.Add(User_Fullname).Postfix.Add(Activity_Date);
	}

	#endregion
}
