/*
 * Immutable record for a custom field group keyed by a long Id that lists its field definitions as
 * id references instead of embedding them.
 */
using System.Collections.Immutable;
using System.Diagnostics;

namespace CYNOVIA.Clio.Entities.Json;
[DebuggerDisplay("{Id} {GetDebuggerDisplay(), nq}")]
public record CustomFieldGroupJson : JsonBase<long, CustomFieldGroupJson>
{
	public string? Name { get; init; }

	public ContactOrMatterType Parent_Type { get; init; }

	public bool Displayed { get; init; }

	/// <summary>
	/// Nullable, so a list that is absent differs from an empty one; each entry refers to a
	/// CustomFieldDefinitionJson by its long id.
	/// </summary>
	public ImmutableArray<IdReferenceJson<long, CustomFieldDefinitionJson>>? Custom_Fields { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Parent_Type)
		.Data.Add(Name)
		.Status.IsVisible(Displayed);
}
