/*
 * Holds a custom field value as read before validation, where the id, entity tag and timestamps
 * may all be missing. CreateIfValid turns it into a CustomFieldValueJson and, in the same call,
 * converts the nested picklist option through that option's own check. Text output, hashing,
 * equality and copying cover all seven own members in declaration order.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace CYNOVIA.Clio.Entities.Json;

public record PotentialCustomFieldValueJson :
	IdReferenceJson<string>
{
	public string? ETag
	{
		get;
		init;
	}

	/// <summary>
	/// This is a plain bool, so it never blocks CreateIfValid and reads false when it is never set.
	/// </summary>
	public bool Redacted
	{
		get;
		init;
	}

	public DateTimeOffset? Created_At
	{
		get;
		init;
	}

	public DateTimeOffset? Updated_At
	{
		get;
		init;
	}

	/// <summary>
	/// Uses the same converter as CustomFieldValueJson.Value, so the parsed text moves into the
	/// converted value unchanged.
	/// </summary>
	[JsonConverter(typeof(StringParseJsonConverter))]
	public string? Value
	{
		get;
		init;
	}

	public PotentialCustomFieldDefinitionPicklistOptionJson? Picklist_Option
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
	/// Uses the same display layout as CustomFieldValueJson. The option text shown here comes from
	/// the unvalidated option.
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

	/// <summary>
	/// Requires Id, ETag, Created_At and Updated_At; if any one is null the result is null. Value,
	/// Custom_Field and Redacted copy across as they are, even when null. The picklist option goes
	/// through its own CreateIfValid. An incomplete option therefore becomes a null Picklist_Option
	/// without rejecting the whole value. Example: all four required members set with an option
	/// whose id is null gives a value whose Picklist_Option is null.
	/// </summary>
	public CustomFieldValueJson?
		CreateIfValid()
	{
		if (Id is not null
		    && ETag is not null
		    && Created_At is { } DateCreated
		    && Updated_At is { } DateUpdated)
		{
			return
				new()
				{
					Id = Id,
					ETag = ETag,
					Created_At = DateCreated,
					Updated_At = DateUpdated,
					Value = Value,
					Custom_Field = Custom_Field,
					Redacted = Redacted,
					Picklist_Option = Picklist_Option?.CreateIfValid()
				};
		}

		return null;
	}

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("PotentialCustomFieldValueJson");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Redacted is boxed by an explicit cast. A null timestamp writes nothing, which leaves text
	/// such as "Created_At = , Updated_At = ".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("ETag = ");
		builder.Append((object?) ETag);
		builder.Append(", Redacted = ");
		builder.Append((object) Redacted);
		builder.Append(", Created_At = ");
		builder.Append((object?) Created_At);
		builder.Append(", Updated_At = ");
		builder.Append((object?) Updated_At);
		builder.Append(", Value = ");
		builder.Append((object?) Value);
		builder.Append(", Picklist_Option = ");
		builder.Append((object?) Picklist_Option);
		builder.Append(", Custom_Field = ");
		builder.Append((object?) Custom_Field);
		return true;
	}

	public override int GetHashCode()
	{
		int hash = base.GetHashCode();
		hash = hash * -1521134295
		       + EqualityComparer<string?>
			       .Default.GetHashCode(
				       ETag);
		hash = hash * -1521134295
		       + EqualityComparer<bool>
			       .Default.GetHashCode(
				       Redacted);
		hash = hash * -1521134295
		       + EqualityComparer<DateTimeOffset?>
			       .Default.GetHashCode(
				       Created_At);
		hash = hash * -1521134295
		       + EqualityComparer<DateTimeOffset?>
			       .Default.GetHashCode(
				       Updated_At);
		hash = hash * -1521134295
		       + EqualityComparer<string?>
			       .Default.GetHashCode(
				       Value);
		hash = hash * -1521134295
		       + EqualityComparer<PotentialCustomFieldDefinitionPicklistOptionJson?>
			       .Default.GetHashCode(
				       Picklist_Option);
		hash = hash * -1521134295
		       + EqualityComparer<IdReferenceJson<long, CustomFieldDefinitionJson>?>
			       .Default.GetHashCode(
				       Custom_Field);
		return hash;
	}

	/// <summary>
	/// Picklist options compare in their unvalidated form. Two values whose options are both
	/// incomplete but differ are unequal here, even though each would convert to a null option.
	/// </summary>
	public virtual bool Equals(PotentialCustomFieldValueJson? other)
	{
		return
			ReferenceEquals(
				this,
				other)
			|| base.Equals(
				other)
			&& EqualityComparer<string?>.Default.Equals(
				ETag,
				other.ETag)
			&& EqualityComparer<bool>.Default.Equals(
				Redacted,
				other.Redacted)
			&& EqualityComparer<DateTimeOffset?>.Default.Equals(
				Created_At,
				other.Created_At)
			&& EqualityComparer<DateTimeOffset?>.Default.Equals(
				Updated_At,
				other.Updated_At)
			&& EqualityComparer<string?>.Default.Equals(
				Value,
				other.Value)
			&& EqualityComparer<PotentialCustomFieldDefinitionPicklistOptionJson?>
				.Default.Equals(
					Picklist_Option,
					other.Picklist_Option)
			&& EqualityComparer<IdReferenceJson<long, CustomFieldDefinitionJson>?>
				.Default.Equals(
					Custom_Field,
					other.Custom_Field);
	}

	/// <summary>
	/// For with expressions, the copy shares the nested option and the field reference objects with
	/// the original.
	/// </summary>
	protected PotentialCustomFieldValueJson(
		PotentialCustomFieldValueJson original)
		: base(
			original)
	{
		ETag = original.ETag;
		Redacted = original.Redacted;
		Created_At = original.Created_At;
		Updated_At = original.Updated_At;
		Value = original.Value;
		Picklist_Option = original.Picklist_Option;
		Custom_Field = original.Custom_Field;
	}

	public PotentialCustomFieldValueJson()
	{
	}
}
