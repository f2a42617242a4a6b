/*
 * Captures the properties for Agent, Started_At, Duration and Log as paths are added, and places
 * them before the base builder's ordering, in that order.
 */
using Microsoft.EntityFrameworkCore.Metadata;

namespace UniversalMigrator.Storage;

public class FrameProgressColumnOrderBuilder : ColumnOrderBuilder
{
	public IMutableProperty Agent { get; set; }
	public IMutableProperty Started_At { get; set; }
	public IMutableProperty Duration { get; set; }
	public IMutableProperty Log { get; set; }

	public override void Add(ColumnOrderBuilderContext Context)
	{
		// Paths are compared whole and case-sensitively; anything unmatched falls through to the
		// base builder, which then orders it after these four.
		if (Context.CurrentPath == "Agent")
		{
			Agent = Context.Value;
		}
		else if (Context.CurrentPath == "Started_At")
		{
			Started_At = Context.Value;
		}
		else if (Context.CurrentPath == "Duration")
		{
			Duration = Context.Value;
		}
		else if (Context.CurrentPath == "Log")
		{
			Log = Context.Value;
		}
		else
		{
			base.Add(Context);
		}
	}
	
	public override IEnumerable<IMutableProperty> GetOrderedProperties()
	{
		var output = new List<IMutableProperty>();
		output.Add(Agent);
		output.Add(Started_At);
		output.Add(Duration);
		output.Add(Log);
		output.Add(base.GetOrderedProperties());
		return output;
	}
}
