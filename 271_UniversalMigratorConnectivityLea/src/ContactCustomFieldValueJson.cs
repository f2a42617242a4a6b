/*
 * Holds one custom field entry of a contact as read from JSON: the field's numeric id, its name
 * and the contact's value. It adds the id and the name/value pair to the debugger display, and
 * writes its ToString by hand through a PrintMembers chain that starts at the base record.
 */
using System.Text;
using System.Text.Json;
using JetBrains.Annotations;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

/// <summary>Represents a contact's value and it's corresponding custom field identity.</summary>
[PublicAPI]
public record ContactCustomFieldValueJson : JsonRecord
{
	private readonly long _CustomFieldId;
	private readonly string? _Value;
	/// <summary>
	/// The null-forgiving initializer keeps Name non-nullable, but the field still holds null until
	/// an initializer or the deserializer sets it.
	/// </summary>
	private readonly string _Name = null!;

	/// <summary>The custom field identifier.</summary>
	[JsonPropertyName("customFieldId")]
	public long CustomFieldId { get => _CustomFieldId; init => _CustomFieldId = value; }

	/// <summary>The value assigned for the contact.</summary>
	[JsonPropertyName("value")]
	public string? Value { get => _Value; init => _Value = value; }

	/// <summary>The name of the custom field.</summary>
	[JsonPropertyName("name")]
	public string Name { get => _Name; init => _Name = value; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(CustomFieldId)
			.Data.AddNameValue(Name, Value);

	/// <inheritdoc/>
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(ContactCustomFieldValueJson));
		builder.Append(" { ");
		// PrintMembers here always returns true, so a space always comes before the closing brace.
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The comma goes in only when the base record printed members, so no leading separator
		// appears otherwise; a null Value appends nothing, which gives "Value = , Name = ...".
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(CustomFieldId)).Append(" = ").Append(CustomFieldId);
		builder.Append(", ");
		builder.Append(nameof(Value)).Append(" = ").Append(Value);
		builder.Append(", ");
		builder.Append(nameof(Name)).Append(" = ").Append(Name);
		return true;
	}
}
