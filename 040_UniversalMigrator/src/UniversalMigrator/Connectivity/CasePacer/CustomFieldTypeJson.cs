/*
 * Describes one custom field type read from JSON: an Id from the CustomFieldTypeId key, a
 * TypeName, a FieldName and a modification time. The debugger display, text form, hash, equality
 * and copy constructor each layer these three fields over JsonRecord's, in declaration order.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;



public record CustomFieldTypeJson : JsonRecord<Int64>, IModified
{
	[property: JsonPropertyName("CustomFieldTypeId")]
	public override Int64 Id { get; init; }
	public CustomFieldTypeJsonTypeName TypeName { get; init; }
	/// <summary>
	/// FieldName is read from the CustomFieldValueCol key, not from a key named FieldName.
	/// </summary>
	[property: JsonPropertyName("CustomFieldValueCol")]
	public CustomFieldTypeJsonFieldName FieldName { get; init; }
	public DateTimeOffset? Modified { get; init; }

	/// <summary>
	/// Shows TypeName in the display's Type part and FieldName in its Data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base
		.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(this.TypeName)
		.Data.Add(this.FieldName);

	public override String ToString()
	{
		var builder = new StringBuilder();
		builder.Append(@"CustomFieldTypeJson");
		builder.Append(@" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(@", ");

		builder.Append(@"TypeName = ");
		builder.Append(TypeName.ToString());
		builder.Append(@", ");

		builder.Append(@"FieldName = ");
		builder.Append(FieldName.ToString());
		builder.Append(@", ");

		builder.Append(@"Modified = ");
		builder.Append(Modified?.ToString());
		return true;
	}

	/// <summary>
	/// Starting from the base hash, the code multiplies the running value by -1521134295 and then
	/// adds each field's hash, in the order TypeName, FieldName, Modified. Changing that order
	/// changes the hash values but leaves equality unchanged.
	/// </summary>
	public override Int32 GetHashCode() => ((((base.GetHashCode() * -1521134295) + EqualityComparer<CustomFieldTypeJsonTypeName>.Default.GetHashCode(this.TypeName)) * -1521134295 + EqualityComparer<CustomFieldTypeJsonFieldName>.Default.GetHashCode(this.FieldName)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Modified));
	public virtual Boolean Equals(CustomFieldTypeJson? other) => ((Object)this) == other || (base.Equals(((JsonRecord<Int64>?)other)) && EqualityComparer<CustomFieldTypeJsonTypeName>.Default.Equals(this.TypeName, other.TypeName) && EqualityComparer<CustomFieldTypeJsonFieldName>.Default.Equals(this.FieldName, other.FieldName) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Modified, other.Modified));

	protected override Type EqualityContract { get => typeof(CustomFieldTypeJson); }
	protected CustomFieldTypeJson(CustomFieldTypeJson original) : base(original)
	{
		this.TypeName = original.TypeName;
		this.FieldName = original.FieldName;
		this.Modified = original.Modified;
	}
}
