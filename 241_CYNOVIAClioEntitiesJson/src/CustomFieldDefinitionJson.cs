/*
 * Immutable record for a custom field definition keyed by a long Id. It holds the parent kind,
 * field type, flags, display order and optional picklist options, and builds a debugger summary
 * from them.
 */
using System.Collections.Immutable;
using System.Diagnostics;

namespace CYNOVIA.Clio.Entities.Json;
[DebuggerDisplay("{Id} {GetDebuggerDisplay(), nq}")]
public record CustomFieldDefinitionJson : JsonBase<long, CustomFieldDefinitionJson>
{
	public string? Name { get; init; }

	public ContactOrMatterType Parent_Type { get; init; }

	public CustomFieldDefinitionJsonFieldType Field_Type { get; init; }

	public bool Displayed { get; init; }

	public bool Deleted { get; init; }

	public bool Required { get; init; }

	public long Display_Order { get; init; }

	public ImmutableArray<CustomFieldDefinitionPicklistOptionJson>? Picklist_Options { get; init; }

	/// <summary>
	/// Both types go into the Type section in order, parent before field type. Deleted, Displayed
	/// and Required are passed as flags to the Status section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Parent_Type)
		.Type.Add(Field_Type)
		.Data.Add(Name)
		.Status.IsDeleted(Deleted)
		.Status.IsVisible(Displayed)
		.Status.IsRequired(Required);
}
