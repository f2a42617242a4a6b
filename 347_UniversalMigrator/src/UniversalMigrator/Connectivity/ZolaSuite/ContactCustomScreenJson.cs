/*
 * Adds a contact type to the custom screen record and extends the base record's text, hash and
 * equality with it. Each hand-written member calls the base version first and then adds
 * ContactType, so base members come first and ContactType comes last. These members replace the
 * ones the compiler would generate, so a new property must be added by hand to the copy
 * constructor, PrintMembers, GetHashCode and Equals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Json.Schema;
using System.Text;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public partial record ContactCustomScreenJson
	: CustomScreenJson
{
	public ContactCustomScreenJson()
		:
		base()
	{
	}

	/// <summary>
	/// Runs when the record is cloned, as in a with expression; the base part is copied first, then
	/// ContactType.
	/// </summary>
	protected ContactCustomScreenJson(ContactCustomScreenJson original) : base(original)
	{
		ContactType = original.ContactType;
	}

	#region Overrides of Object

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(ContactType);

	/// <summary>
	/// Returns a string that represents the current object.
	/// </summary>
	/// <returns>
	/// A string that represents the current object.
	/// </returns>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(value: nameof(ContactCustomScreenJson));
		builder.Append(value: ' ');
		builder.Append(value: '{');
		// PrintMembers here always returns true, so the text reads "ContactCustomScreenJson { ...,
		// ContactType = X }" with a space before the closing brace.
		if (PrintMembers(builder: builder))
		{
			builder.Append(value: ' ');
		}
		builder.Append(value: '}');
		return builder.ToString();
	}

	#endregion
}

public partial record ContactCustomScreenJson
{
	/// <summary>
	/// 	Gets or sets the contact type.
	/// </summary>
	/// <value>
	/// 	The contact type.
	/// </value>
	[Description(description: ApiFilterDefinition.DATA_TYPE + ": I-1")]
	[JsonSchema(field: JsonSchemaFields.DataType,
	            value: ApiFilterDefinition.DATA_TYPE_AZ + ":" + ApiFilterDefinition.LENGTH_1)]
	public CustomFieldDefinitionContactType ContactType { get; set; }

	#region Overrides of JsonRecord

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder: builder))
		{
			builder.Append(value: ", ");
		}

		builder.Append(value: nameof(ContactType));
		builder.Append(value: " = ");
		builder.Append(value: ContactType.ToString());
		return true;
	}

	public override Int32 GetHashCode()
	{
		var hash = base.GetHashCode();
		// ContactType has a public setter, so changing it after the record is used as a hash set
		// entry or dictionary key changes this hash.
		hash = (hash * -1521134295) +
		       EqualityComparer<CustomFieldDefinitionContactType>.Default.GetHashCode(obj: ContactType);
		return hash;
	}

	#endregion
}

public partial record ContactCustomScreenJson
	: IEquatable<ContactCustomScreenJson>
{
	#region Overrides of JsonRecord

	protected override Type EqualityContract => typeof(ContactCustomScreenJson);

	#endregion

	/// <summary>
	/// other.ContactType is read only after base.Equals(other) returns true, so the base comparison
	/// must reject null first.
	/// </summary>
	public virtual Boolean Equals(ContactCustomScreenJson? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other) &&
		EqualityComparer<CustomFieldDefinitionContactType>.Default.Equals(ContactType, other.ContactType);
}
