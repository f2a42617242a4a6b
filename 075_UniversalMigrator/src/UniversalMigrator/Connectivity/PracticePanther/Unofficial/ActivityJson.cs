/*
 * Holds an activity read from PracticePanther JSON: a name defaulting to empty and a numeric type,
 * both appended to the debugger display that the base class builds.
 */
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

/// <summary>Activity.</summary>
public record class ActivityJson : JsonBase
{
	/// <summary>The activity's name.</summary>
	[JsonMemberName("Name")]
	public string Name
	{
		get;
		init;
	} = "";
	
	/// <summary>Activity's numeric type.</summary>
	[JsonMemberName("Type")]
	public required long Type
	{
		// Being required, Type must be set in any object initializer, unlike Name.
		get;
		init;
	}

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Type.Add(
			this.Type
		)
		.Data.Add(this.Name);
}
