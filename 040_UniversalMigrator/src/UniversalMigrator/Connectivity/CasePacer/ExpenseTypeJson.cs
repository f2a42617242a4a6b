/*
 * Holds one expense type row from JSON: an Id read from the ExpenseTypeId key, a name and a
 * modification time. The text form, hash, equality and copy logic extend JsonRecord's with the two
 * extra fields.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;



public record ExpenseTypeJson : JsonRecord<Int64>, IModified
{
	[property: JsonPropertyName("ExpenseTypeId")]
	public override Int64 Id { get; init; }
	public String? ExpenseTypeName { get; init; } // varchar(30)
	public DateTimeOffset? Modified { get; init; } // DATETIMEOFFSET

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base
	.GetDebuggerDisplayBuilder(Builder)
	.Data.Add(this.ExpenseTypeName);

	public override String ToString()
	{
		var builder = new StringBuilder();
		builder.Append(@"ExpenseTypeJson");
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

		builder.Append(@"ExpenseTypeName = ");
		// A null name appends nothing, giving "ExpenseTypeName = , ". Modified?.ToString()
		// likewise appends nothing when Modified is null.
		builder.Append((Object?)this.ExpenseTypeName);
		builder.Append(@", ");

		builder.Append(@"Modified = ");
		builder.Append(Modified?.ToString());
		return true;
	}

	/// <summary>
	/// Hashes the base, then the name, then Modified. Before each field's hash is added, the
	/// running value is multiplied by -1521134295.
	/// </summary>
	public override Int32 GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(this.ExpenseTypeName)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Modified));
	public virtual Boolean Equals(ExpenseTypeJson? other) => ((Object)this) == other || (base.Equals(((JsonRecord<Int64>?)other)) && EqualityComparer<String?>.Default.Equals(this.ExpenseTypeName, other.ExpenseTypeName) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Modified, other.Modified));

	/// <summary>
	/// Record equality uses this exact type as its contract, so this record never equals a record
	/// of another type that holds the same values.
	/// </summary>
	protected override Type EqualityContract { get => typeof(ExpenseTypeJson); }
	protected ExpenseTypeJson(ExpenseTypeJson original) : base(original)
	{
		this.ExpenseTypeName = original.ExpenseTypeName;
		this.Modified = original.Modified;
	}
}
