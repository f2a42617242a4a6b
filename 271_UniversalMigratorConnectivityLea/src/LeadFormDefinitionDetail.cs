/*
 * Records that model lead form fields read from JSON: a container that wraps one field in Data,
 * the field itself with its labels, order, type codes and required flag, and the list items a
 * field may offer.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadFormDefinitionDetailJsonLeadFormFieldContainer : JsonRecord
{
	public LeadFormDefinitionDetailJsonLeadFormField Data { get; init => field = value; }
}

public record LeadFormDefinitionDetailJsonLeadFormField : JsonRecord<long>
{
	/// <summary>
	/// Binds the JSON key LeadFormFieldId to the inherited Id, so the payload's field identifier
	/// becomes the record's key.
	/// </summary>
	[JsonPropertyName("LeadFormFieldId")]
				public override long Id { get; init; }
				public string DisplayLabel { get; init => field = value; }

	public string DisplayName { get; init => field = value; }

	public string DisplayNameOverride { get; init => field = value; }

	public long? DisplayOrder { get; init => field = value; }

	public long? FieldType { get; init => field = value; }

	public bool Required { get; init => field = value; }

	public long? FieldId { get; init => field = value; }

	/// <summary>
	/// Nullable, so a missing or null list in the JSON stays null, which is distinct from an empty
	/// array.
	/// </summary>
	public ImmutableArray<LeadFormDefinitionDetailJsonLeadFormFieldListItem>? ListItems { get; init => field = value; }

	/// <summary>
	/// Adds DisplayNameOverride to the debugger text; DisplayLabel and DisplayName are not shown
	/// there.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(DisplayNameOverride);
}

public record LeadFormDefinitionDetailJsonLeadFormFieldListItem : JsonRecord
{
	public string Value { get; init => field = value; }

	public string Text { get; init => field = value; }

	public bool Disabled { get; init => field = value; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(Value)
		.Data.Add(Text);
}
