/*
 * Holds one appointment type row read from JSON: an Id, a name and a modification time. The text
 * form, hash, equality and copy constructor each layer the two extra fields over the JsonRecord
 * base, so a new property has to be added to all four.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;



public record AppointmentTypeJson : JsonRecord<Int64>, IModified
{
	/// <summary>
	/// Reads and writes the inherited Id under the AppointmentTypeId JSON key.
	/// </summary>
	[property: JsonPropertyName("AppointmentTypeId")]
	public override Int64 Id { get; init; }
	public String? AppointmentTypeName { get; init; }
	public DateTimeOffset? Modified { get; init; } // DATETIMEOFFSET

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base
		.GetDebuggerDisplayBuilder(Builder)
		.Data
		.Add(AppointmentTypeName);

	public override String ToString()
	{
		var builder = new StringBuilder();
		builder.Append(@"AppointmentTypeJson");
		builder.Append(@" { ");

		// PrintMembers here always returns true, so a space always comes before the closing brace.
		// A null name or Modified appends nothing, giving for example "AppointmentTypeName = ,
		// Modified =  }".
		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(@", ");

		builder.Append(@"AppointmentTypeName = ");
		builder.Append((Object?)AppointmentTypeName);
		builder.Append(@", ");

		builder.Append(@"Modified = ");
		builder.Append(Modified?.ToString());
		return true;
	}

	public override Int32 GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(this.AppointmentTypeName)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Modified));
	public virtual Boolean Equals(AppointmentTypeJson? other) => ((Object)this) == other || (base.Equals(((JsonRecord<Int64>?)other)) && EqualityComparer<String?>.Default.Equals(this.AppointmentTypeName, other.AppointmentTypeName) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Modified, other.Modified));

	protected override Type EqualityContract { get => typeof(AppointmentTypeJson); }
	protected AppointmentTypeJson(AppointmentTypeJson original) : base(original)
	{
		this.AppointmentTypeName = original.AppointmentTypeName;
		this.Modified = original.Modified;
	}
}
