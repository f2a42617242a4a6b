/*
 * Collects the mapped properties for History, Updated_At and Duration_Total as paths are reported,
 * then lists them first, in that fixed order, ahead of whatever the base builder ordered.
 */
using Microsoft.EntityFrameworkCore.Metadata;

namespace UniversalMigrator.Storage;

public class FrameLogColumnOrderBuilder : ColumnOrderBuilder
{
	public IMutableProperty History { get; set; }
	public IMutableProperty Updated_At { get; set; }
	public IMutableProperty Duration_Total { get; set; }

	public override void Add(ColumnOrderBuilderContext Context)
	{
		// Matches on the whole current path; any other path goes to the base builder.
		if (Context.CurrentPath == "History")
		{
			History = Context.Value;
		}
		else if (Context.CurrentPath == "Updated_At")
		{
			Updated_At = Context.Value;
		}
		else if (Context.CurrentPath == "Duration_Total")
		{
			Duration_Total = Context.Value;
		}
		else
		{
			base.Add(Context);
		}
	}
	
	public override IEnumerable<IMutableProperty> GetOrderedProperties()
	{
		var output = new List<IMutableProperty>();
		output.Add(History);
		output.Add(Updated_At);
		output.Add(Duration_Total);
		output.Add(base.GetOrderedProperties());
		return output;
	}
}
