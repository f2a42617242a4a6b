/*
 * Builds the field names of TJson together with the field names of the type of its Links property,
 * and joins them into one comma string.
 */
#nullable enable

namespace CYNOVIA.FenviRex;

public record IncludeLinksFieldExtractor<TJson>
	: FieldExtractor
{
	public static new IncludeLinksFieldExtractor<TJson> Instance { get; private set; } = new();

	public IncludeLinksFieldExtractor()
	{
		var Collection = GetFields();

		this.FieldList = Collection.ToArray().AsImmutableArray();
		this.FieldString = this.FieldList.JoinComma(1);
	}

	protected virtual HashSet<String> GetFields()
	{
		// Takes only the property name from a concrete JsonBase, and then looks that name up on
		// TJson.
		var LinksName = nameof(JsonBase<Int64, ForeignKeysJson>.Links);

		var Output = new HashSet<String>()
		{
			FieldExtractor.Instance<TJson>().FieldList
		};

		// If TJson has no property with this name, only the fields of TJson itself are kept.
		Type? T = typeof(TJson).GetProperty(LinksName)?.PropertyType;
		if (T != null)
		{
			Output.Add(FieldExtractor.Instance(T).FieldList);
		}

		return Output;
	}
}
