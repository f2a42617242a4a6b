/*
 * Extends the contact summary with the detail fields of a single contact: its custom field values,
 * tags and related lead ids. Each is a nullable immutable array, so an absent JSON property stays
 * null and is kept apart from an empty list.
 */
using System.Collections.Immutable;
using System.Text;
using JetBrains.Annotations;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

/// <summary>Represents a LeadDocket contact.</summary>
[PublicAPI]
public record ContactJson : ContactSummaryJson
{
	private readonly ImmutableArray<ContactCustomFieldValueJson>? _CustomFields;
	private readonly ImmutableArray<ContactTagJson>? _Tags;
	private readonly ImmutableArray<long>? _LeadIds;

	[JsonPropertyName("customFields")]
	public ImmutableArray<ContactCustomFieldValueJson>? CustomFields { get => _CustomFields; init => _CustomFields = value; }

	[JsonPropertyName("tags")]
	public ImmutableArray<ContactTagJson>? Tags { get => _Tags; init => _Tags = value; }

	/// <summary>A list of Lead IDs related to the contact.</summary>
	[JsonPropertyName("leadIds")]
	public ImmutableArray<long>? LeadIds { get => _LeadIds; init => _LeadIds = value; }

	/// <inheritdoc/>
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(ContactJson));
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// Base members print first, then the three arrays; a null array appends nothing after its
		// equals sign, and returning true makes ToString add the space before the closing brace.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(CustomFields)).Append(" = ").Append(CustomFields);
		builder.Append(", ");
		builder.Append(nameof(Tags)).Append(" = ").Append(Tags);
		builder.Append(", ");
		builder.Append(nameof(LeadIds)).Append(" = ").Append(LeadIds);
		return true;
	}
}
