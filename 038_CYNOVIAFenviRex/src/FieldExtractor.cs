/*
 * Lists the public instance property names of a type, each in its own casing and with a lowercase
 * first letter, and caches one list and one comma string per type. The non-generic Instance
 * reaches the cached generic instance through reflection.
 */
#nullable enable

namespace CYNOVIA.FenviRex;

public record FieldExtractor
	: DisplayRecord
{
	public String FieldString { get; init; } = "";
	public ImmutableArray<String> FieldList { get; init; } = [];

	public static FieldExtractor<T> Instance<T>()
	{
		return FieldExtractor<T>.Instance;
	}

	public static FieldExtractor Instance(Type T)
	{
		// Relies on Instance<T> being the first generic public method found on FieldExtractor,
		// then closes it over the runtime type.
		var Generator = typeof(FieldExtractor).GetMethods().Where(x => x.IsGenericMethod).FirstOrDefault()?.MakeGenericMethod(T);
		object? Instance = Generator?.Invoke(null, null);
		return (Instance as FieldExtractor) ?? throw new InvalidCastException();
	}
}

public record FieldExtractor<T>
	: FieldExtractor
{
	/// <summary>
	/// Built once per closed type T, so every caller shares the same lists.
	/// </summary>
	public static new FieldExtractor<T> Instance { get; private set; } = new();

	public FieldExtractor()
	{
		var Collection = GetFields();

		this.FieldList = Collection.ToArray().AsImmutableArray();
		this.FieldString = this.FieldList.JoinComma(1);
	}

	protected virtual HashSet<String> GetFields()
	{
		return this.GetFields<T>();
	}

	public virtual HashSet<String> GetFields<TAny>()
	{
		HashSet<String> Values = [];

		foreach (var Name in typeof(TAny).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy).Select(x => x.Name).ToList())
		{
			Values.Add(Name);
			// For example, "EmailAddress" also adds "emailAddress". A name that already starts
			// lowercase is not added twice, because the set ignores duplicates.
			var NameCamelCase = Name.Substring(0, 1).ToLowerInvariant() + Name.Substring(1);
			Values.Add(NameCamelCase);
		}

		return Values;
	}
}
