/*
 * Describes one firm custom field definition read from JSON: a nullable CustomFieldTypeId, a name,
 * a helper data string and a modification time. The text form, hash, equality and copy constructor
 * each handle these four fields in the same order after JsonRecord's. All four must change
 * together when a property is added.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;



public record FirmCustomFieldDefinitionJson : JsonRecord<Int64>, IModified
{
	/// <summary>
	/// Reads Id from the FirmCustomFieldId key, a name that differs from the record's own name.
	/// </summary>
	[property: JsonPropertyName("FirmCustomFieldId")]
	public override Int64 Id { get; init; }
	public Nullable<Int64> CustomFieldTypeId { get; init; } // bigint
	public String? CustomFieldName { get; init; } // varchar(30)
	public String? CustomFieldHelperData { get; init; } // varchar(255)
	public DateTimeOffset? Modified { get; init; } // DATETIMEOFFSET

	/// <summary>
	/// Only CustomFieldName is added to the debugger display's Data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base
		.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(this.CustomFieldName);

	public override String ToString()
	{
		var builder = new StringBuilder();
		builder.Append(@"FirmCustomFieldDefinitionJson");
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

		builder.Append(@"CustomFieldTypeId = ");
		// A null CustomFieldTypeId prints as an empty value, for example "CustomFieldTypeId = ,
		// CustomFieldName = ".
		builder.Append(CustomFieldTypeId.ToString());
		builder.Append(@", ");

		builder.Append(@"CustomFieldName = ");
		builder.Append((Object?)CustomFieldName);
		builder.Append(@", ");

		builder.Append(@"CustomFieldHelperData = ");
		builder.Append((Object?)CustomFieldHelperData);
		builder.Append(@", ");

		builder.Append(@"Modified = ");
		builder.Append(Modified?.ToString());
		return true;
	}

	/// <summary>
	/// The hash order is base, CustomFieldTypeId, CustomFieldName, CustomFieldHelperData, Modified.
	/// A null field adds 0 before the next multiply.
	/// </summary>
	public override Int32 GetHashCode() => (((((base.GetHashCode() * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(this.CustomFieldTypeId)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.CustomFieldName)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.CustomFieldHelperData)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Modified));
	/// <summary>
	/// The default string comparer compares ordinally and is case-sensitive, so names that differ
	/// only in case make two records unequal.
	/// </summary>
	public virtual Boolean Equals(FirmCustomFieldDefinitionJson? other) => ((Object)this) == other || (base.Equals(((JsonRecord<Int64>?)other)) && EqualityComparer<Int64?>.Default.Equals(this.CustomFieldTypeId, other.CustomFieldTypeId) && EqualityComparer<String?>.Default.Equals(this.CustomFieldName, other.CustomFieldName) && EqualityComparer<String?>.Default.Equals(this.CustomFieldHelperData, other.CustomFieldHelperData) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Modified, other.Modified));

	protected override Type EqualityContract { get => typeof(FirmCustomFieldDefinitionJson); }
	protected FirmCustomFieldDefinitionJson(FirmCustomFieldDefinitionJson original) : base(original)
	{
		this.CustomFieldTypeId = original.CustomFieldTypeId;
		this.CustomFieldName = original.CustomFieldName;
		this.CustomFieldHelperData = original.CustomFieldHelperData;
		this.Modified = original.Modified;
	}
}
