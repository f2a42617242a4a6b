using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Serialization;

/// <summary>
/// Reads a record's list of custom field values into a dictionary keyed by each value's custom
/// field (definition) id, and writes it back as a list. Each field must appear once.
/// </summary>
public class CustomFieldValuesConverter : ListJsonConverter<CustomFieldValueJson, ImmutableDictionary<long, CustomFieldValueJson>>
{
	protected override ImmutableDictionary<long, CustomFieldValueJson> FromList(ImmutableList<CustomFieldValueJson> This) => This.ToImmutableDictionary(x => x.Custom_Field!.Id, x => x);

	protected override LinkedList<CustomFieldValueJson> ToList(ImmutableDictionary<long, CustomFieldValueJson> This) => This.Values.ToLinkedList();
}
