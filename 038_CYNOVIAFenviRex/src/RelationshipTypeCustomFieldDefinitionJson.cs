/*
 * Describes one custom field definition for a relationship type: name, label, description, data
 * type, form order and whether the field is required. All of these are set once through init
 * accessors. Required is converted to and from JSON through BoolJsonConverter_TF. ToString,
 * PrintMembers, Equals, GetHashCode and the copy constructor list the six fields in the same order
 * after the base record, so all of them must change together when a field is added.
 */
using System;
using System.Text;

namespace CYNOVIA.FenviRex;

public record RelationshipTypeCustomFieldDefinitionJson
	: JsonBase<long, RelationshipTypeCustomFieldDefinitionForeignKeysJson>
	, IEquatable<RelationshipTypeCustomFieldDefinitionJson>
{
	public string Name
		{ get => name; init => name = value; }
	private readonly string name;

	public string Label
		{ get => label; init => label = value; }
	private readonly string label;

	public string Description
		{ get => description; init => description = value; }
	private readonly string description;

	public CustomFieldDefinitionDataType DataType
		{ get => dataType; init => dataType = value; }
	private readonly CustomFieldDefinitionDataType dataType;

	public long FormOrder
		{ get => formOrder; init => formOrder = value; }
	private readonly long formOrder;

	[global::System.Text.Json.Serialization.JsonConverterAttribute(typeof(global::System.Text.Json.Serialization.BoolJsonConverter_TF))]
	public bool Required
		{ get => required; init => required = value; }
	private readonly bool required;

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append("RelationshipTypeCustomFieldDefinitionJson");
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// String fields are appended as they are, so a null Label or Description leaves its label with
	/// nothing after it. DataType, FormOrder and Required are printed through ToString.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Name = ");
		builder.Append(this.Name);
		builder.Append(", Label = ");
		builder.Append(this.Label);
		builder.Append(", Description = ");
		builder.Append(this.Description);
		builder.Append(", DataType = ");
		builder.Append(this.DataType.ToString());
		builder.Append(", FormOrder = ");
		builder.Append(this.FormOrder.ToString());
		builder.Append(", Required = ");
		builder.Append(this.Required.ToString());

		return true;
	}

	/// <summary>
	/// Folds the base hash and then the six fields, multiplying by -1521134295 and adding at each
	/// step. The default string comparer gives a null string a hash of 0.
	/// </summary>
	public override int GetHashCode()
	{
		return (
			((((((((((
			base.GetHashCode()
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.name))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.label))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.description))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<global::CYNOVIA.FenviRex.CustomFieldDefinitionDataType>.Default.GetHashCode(this.dataType))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.formOrder))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.required);
	}

	/// <summary>
	/// Strings compare ordinally and case-sensitively, so a Label of "Email" and one of "email"
	/// make two definitions unequal.
	/// </summary>
	public virtual bool Equals(RelationshipTypeCustomFieldDefinitionJson? other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other)
			&& global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.name, other.name)
			&& global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.label, other.label)
			&& global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.description, other.description)
			&& global::System.Collections.Generic.EqualityComparer<global::CYNOVIA.FenviRex.CustomFieldDefinitionDataType>.Default.Equals(this.dataType, other.dataType)
			&& global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.formOrder, other.formOrder)
			&& global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.required, other.required));
	}

	/// <summary>
	/// Copies all six fields directly after the base copy, for use by with-expressions.
	/// </summary>
	protected RelationshipTypeCustomFieldDefinitionJson(RelationshipTypeCustomFieldDefinitionJson original)
		: base(original)
	{
		this.name = original.name;
		this.label = original.label;
		this.description = original.description;
		this.dataType = original.dataType;
		this.formOrder = original.formOrder;
		this.required = original.required;
	}

	public RelationshipTypeCustomFieldDefinitionJson()
	{
	}
}
