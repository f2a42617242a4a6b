/*
 * Holds the two optional numeric links of a matter custom field definition, a data collection id
 * and a tag id, as an immutable record over ForeignKeysJson. Equals, GetHashCode and PrintMembers
 * each handle the base record first and then both fields in the same order.
 */
using System.Dynamic;
using System.Text.Json.Serialization;
using System.Collections.Immutable;
using CYNOVIA.FenviRex;
using System.Text.Json;
using System.Text;
using Nito.AsyncEx;
using System.Collections.Concurrent;

namespace CYNOVIA.FenviRex;

public record MatterCustomFieldDefinitionForeignKeysJson
	: ForeignKeysJson
	{

	public MatterCustomFieldDefinitionForeignKeysJson()
		{
		}

	/// <summary>
	/// Two missing ids are equal, and a missing id never equals a present one, including 0.
	/// </summary>
	public new virtual bool Equals(MatterCustomFieldDefinitionForeignKeysJson? other) =>
		(object)this == other
		|| base.Equals(other)
		&& EqualityComparer<long?>.Default.Equals(dataCollection, other.dataCollection)
		&& EqualityComparer<long?>.Default.Equals(tag, other.tag)
		;

	/// <summary>
	/// A missing id hashes as 0, the same as an id of 0, so those two states share a hash but still
	/// differ under Equals.
	/// </summary>
	public override int GetHashCode() =>
		(
			(
				base.GetHashCode() * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(dataCollection)
			) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(tag)
		)
		;

    public override string ToString ()
	    {
		    StringBuilder stringBuilder = new StringBuilder();
		    stringBuilder.Append("MatterCustomFieldDefinitionForeignKeysJson");
		    stringBuilder.Append(" { ");
		    if (this.PrintMembers(stringBuilder))
			    stringBuilder.Append(' ');
		    stringBuilder.Append('}');
		    return stringBuilder.ToString();
	    }

	protected override bool PrintMembers (StringBuilder builder)
		{
		    if (base.PrintMembers(builder))
			    builder.Append(", ");
		    builder.Append("DataCollection = ");
		    // A missing id prints as empty text, so a record with neither link ends its member
		    // list with DataCollection = , Tag = .
		    builder.Append(this.DataCollection.ToString());
		    builder.Append(", Tag = ");
		    builder.Append(this.Tag.ToString());
		    return true;
	    }

	public long? DataCollection
		{
		get => dataCollection;
		init => dataCollection = value;
		}

	public long? Tag
		{
		get => tag;
		init => tag = value;
		}

	readonly long? dataCollection;
	readonly long? tag;
	}
