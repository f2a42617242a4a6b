/*
 * Holds one custom field value as read from JSON: the raw value text, an optional picklist choice
 * and a reference to the field definition it belongs to. Text output, hashing and equality handle
 * the base members first and then these three in the same order. The copy constructor copies the
 * same three, so a member added here has to be added in all four places.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace CYNOVIA.Clio.Entities.Json;

public partial record CustomFieldValueJson :
	JsonBase<string, CustomFieldValueJson>
{
	/// <summary>
	/// The attribute sends this property's JSON through StringParseJsonConverter instead of the
	/// default string handling.
	/// </summary>
	[JsonConverter(typeof(StringParseJsonConverter))]
	public string? Value
	{
		get;
		init;
	}

	public CustomFieldDefinitionPicklistOptionJson? Picklist_Option
	{
		get;
		init;
	}

	public IdReferenceJson<long, CustomFieldDefinitionJson>? Custom_Field
	{
		get;
		init;
	}

	/// <summary>
	/// Adds the field definition id, the value text and the picklist option text to the base
	/// display. The ?. operators give null for a missing reference instead of throwing.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base
				.GetDebuggerDisplayBuilder(
					Builder)
					.Id.Add(
						Custom_Field?.Id
					)
					.Data.Add(
						Value
					)
					.Postfix.Add(
						Picklist_Option?.Option
					);
	}

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("CustomFieldValueJson");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes the base members, then a comma if the base wrote any, then the three own members.
	/// Append of a null object writes nothing, so a missing Value prints as "Value = ,
	/// Picklist_Option = ". Returning true makes ToString add a space before the closing brace.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("Value = ");
		builder.Append((object?) Value);
		builder.Append(", Picklist_Option = ");
		builder.Append((object?) Picklist_Option);
		builder.Append(", Custom_Field = ");
		builder.Append((object?) Custom_Field);
		return true;
	}

	/// <summary>
	/// Folds each member into the base hash by multiplying the running hash by a fixed constant and
	/// adding the member's hash. In an unchecked context, overflow in that multiply wraps instead
	/// of throwing.
	/// </summary>
	public override int GetHashCode()
	{
		int hash = base.GetHashCode();
		hash = hash * -1521134295
		       + EqualityComparer<string?>
			       .Default.GetHashCode(
				       Value);
		hash = hash * -1521134295
		       + EqualityComparer<CustomFieldDefinitionPicklistOptionJson?>
			       .Default.GetHashCode(
				       Picklist_Option);
		hash = hash * -1521134295
		       + EqualityComparer<IdReferenceJson<long, CustomFieldDefinitionJson>?>
			       .Default.GetHashCode(
				       Custom_Field);
		return hash;
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so the result is reference identity, or else base equality
	/// together with all three members. Nested references compare through their own Equals.
	/// </summary>
	public virtual bool Equals(CustomFieldValueJson? other)
	{
		return
			ReferenceEquals(
				this,
				other)
			|| base.Equals(
				other)
			&& EqualityComparer<string?>.Default.Equals(
				Value,
				other.Value)
			&& EqualityComparer<CustomFieldDefinitionPicklistOptionJson?>
				.Default.Equals(
					Picklist_Option,
					other.Picklist_Option)
			&& EqualityComparer<IdReferenceJson<long, CustomFieldDefinitionJson>?>
				.Default.Equals(
					Custom_Field,
					other.Custom_Field);
	}

	/// <summary>
	/// A with expression goes through this constructor. The assignments share the same option and
	/// reference objects with the original instead of duplicating them.
	/// </summary>
	protected CustomFieldValueJson(
		CustomFieldValueJson original)
		: base(
			original)
	{
		Value = original.Value;
		Picklist_Option = original.Picklist_Option;
		Custom_Field = original.Custom_Field;
	}

	public CustomFieldValueJson()
	{
	}
}
