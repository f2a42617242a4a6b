/*
 * Always emits exactly one sortOrder parameter, asc when Ascending is true and desc otherwise, so
 * a default instance sorts descending.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public record SortOrderFilterRequest
	: FilterRequest
{
	public bool Ascending {
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder
	(DisplayBuilder Builder)
	{
		return base
		.GetDebuggerDisplayBuilder(Builder)
		.Data
		.AddExpression(Ascending, nameof(Ascending));
	}

	public override IEnumerable<(string Name, string Value)> GetUriParameters()
	{
		var Value = (Ascending ? "asc" : "desc");
		yield return
			("sortOrder", Value);
	}
}
