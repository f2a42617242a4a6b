/*
 * Records the properties for FromPath, FromText and FromBytes and orders them ahead of the base
 * builder's properties.
 */
using Microsoft.EntityFrameworkCore.Metadata;

namespace UniversalMigrator.Storage;

public class PolymorphicStreamColumnOrderBuilder : ColumnOrderBuilder
{
	public IMutableProperty FromPath { get; set; }
	public IMutableProperty FromText { get; set; }
	public IMutableProperty FromBytes { get; set; }

	public override void Add(ColumnOrderBuilderContext Context)
	{
		// Only the current segment is compared, and only when nothing follows it, so a longer path
		// or an unknown final name both go to the base builder.
		if (Context.NextPathParts.IsEmpty)
		{
			if (Context.CurrentPathPart == "FromPath")
			{
				FromPath = Context.Value;
			}
			else if (Context.CurrentPathPart == "FromText")
			{
				FromText = Context.Value;
			}
			else if (Context.CurrentPathPart == "FromBytes")
			{
				FromBytes = Context.Value;
			}
			else
			{
				base.Add(Context);
			}
		}
		else
		{
			base.Add(Context);
		}
	}
	
	public override IEnumerable<IMutableProperty> GetOrderedProperties()
	{
		var output = new List<IMutableProperty>();
		output.Add(FromPath);
		output.Add(FromText);
		output.Add(FromBytes);
		output.Add(base.GetOrderedProperties());
		return output;
	}
}
