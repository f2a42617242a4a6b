/*
 * Base record for request bodies built as an ExpandoObject. Merge combines requests into one
 * DynamicRequestJson whose content is the merged content of the non-null inputs, and both +
 * operators go through Merge.
 */
using System.Data;
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public abstract record RequestJson : DisplayRecord, ICustomContent<ExpandoObject>
{
	public static RequestJson Empty() => DynamicRequestJson.Empty();

	protected virtual ExpandoObject GetNextContent() => new();

	object ICustomContent<ExpandoObject>.GetNextContent() => GetNextContent();

	public static RequestJson Merge(params RequestJson[] Values) => Merge((IEnumerable<RequestJson>)Values);

	public static RequestJson Merge(IEnumerable<RequestJson> Values)
	{
		// A null collection and null entries are skipped, and the inputs keep their order in the
		// linked list handed to Merge.
		var MergedContent = Values
			.EmptyIfNull()
			.WhereIsNotNull()
			.Select(x => x.GetContent())
			.ToLinkedList()
			.Merge();

		return new DynamicRequestJson()
		{
			Content = MergedContent
		};
	}

	public static RequestJson operator +(RequestJson Left, RequestJson Right) => Merge(Left, Right);

	public static RequestJson operator +(RequestJson Left, IEnumerable<RequestJson> Right)
	{
		var Values = new List<RequestJson>();

		Values.Add(Left);
		// A null Right adds nothing; a null Left is added but dropped by Merge.
		Values.Add([.. Right.EmptyIfNull()]);

		return Merge(Values);
	}
}
