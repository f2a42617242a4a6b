/*
 * Builds three-level indexes of custom field definitions, keyed by two strings and then a numeric
 * property id, from one list of provided definitions. The inferred index copies the fields filed
 * under an empty second key into every second key of the same first key. It then adds the provided
 * definitions again.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;


internal record PropertyLookupValues : DisplayRecord
{
	public ImmutableArray<CustomFieldDefinition> Provided_Items { get; init; } = ImmutableArray<CustomFieldDefinition>.Empty;
	public ImmutableDictionary<string, ImmutableDictionary<string, ImmutableDictionary<long, CustomFieldDefinition>>>
		Provided_ByTypeCodeField { get; init; } = ImmutableDictionary<string, ImmutableDictionary<string, ImmutableDictionary<long, CustomFieldDefinition>>>.Empty;
	public ImmutableDictionary<string, ImmutableDictionary<string, ImmutableDictionary<long, CustomFieldDefinition>>>
		Inferred_ByTypeCodeField { get; init; } = ImmutableDictionary<string, ImmutableDictionary<string, ImmutableDictionary<long, CustomFieldDefinition>>>.Empty;
	public IEnumerable<CustomFieldDefinition> Provided() => Enumerate(Provided_ByTypeCodeField);
	public IEnumerable<CustomFieldDefinition> Inferred() => Enumerate(Inferred_ByTypeCodeField);
	/// <summary>
	/// Flattens all three levels into one list of definitions, in the order the dictionaries
	/// enumerate.
	/// </summary>
	private static IEnumerable<CustomFieldDefinition> Enumerate
		(ImmutableDictionary<string, ImmutableDictionary<string, ImmutableDictionary<long, CustomFieldDefinition>>> Items) => Items
		.Values
		.SelectMany(x => x.Values, (x, y) => new { x, y })
		.SelectMany(a => a.y.Values, (a, z) => z)
		.ToList();

	public PropertyLookupValues() { }
	public static PropertyLookupValues FromProperties
		(IEnumerable<CustomFieldDefinition> ProvidedProperties) => new(ProvidedProperties);

	private PropertyLookupValues(IEnumerable<CustomFieldDefinition> ProvidedProperties) : this()
	{
		// Materialised once, so the same items feed both builders and Provided_Items.
		var Source = ProvidedProperties.ToImmutableArray();
		var ProvidedBuilder = new PropertyLookupBuilder();
		ProvidedBuilder.Add(Source);
		var ProvidedItems = ProvidedBuilder.Freeze();

		var InferredBuilder = new PropertyLookupBuilder();

		foreach (var SubType1 in ProvidedItems)
		{
			// First keys with no empty-second-key group contribute nothing inferred.
			if (!SubType1.Value.TryGetValue(string.Empty, out var Fields1)) { continue; }

			// This loop also visits the empty key itself. Example: groups "" holding field 1 and
			// "A" holding field 2 put field 1 under both "" and "A".
			foreach (var Key in SubType1.Value)
			{
				foreach (var Prop in Fields1.Values)
				{
					InferredBuilder.Add(SubType1.Key, Key.Key, Prop.PropertyId, Prop);
				}
			}
		}

		InferredBuilder.Add(Source);

		var InferredItems = InferredBuilder.Freeze();

		Provided_Items = Source;
		Provided_ByTypeCodeField = ProvidedItems;
		Inferred_ByTypeCodeField = InferredItems;
	}
}
