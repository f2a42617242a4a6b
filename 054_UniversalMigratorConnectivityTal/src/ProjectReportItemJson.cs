/*
 * Maps one project report item read from JSON onto init-only properties through explicit wire
 * names, on top of the generic base with long. Its values feed the debugger display, the printed
 * form, the hash and value equality. They also carry over when the record is copied through the
 * copy constructor that with expressions use.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ProjectReportItemJson : JsonBase<long>
{
	/// <summary>
	/// The wire name subName lands in Name. Fields absent from the JSON leave the strings null and
	/// OrgId at zero.
	/// </summary>
	[JsonPropertyName("subName"), JsonInclude] public string? Name { get; init; }
	[JsonPropertyName("orgName"), JsonInclude] public string? OrgName { get; init; }
	[JsonPropertyName("phase"), JsonInclude] public string? Phase { get; init; }
	[JsonPropertyName("primary"), JsonInclude] public string? Primary { get; init; }
	[JsonPropertyName("projectTypeName"), JsonInclude] public string? ProjectType { get; init; }
	[JsonPropertyName("orgId"), JsonInclude] public long OrgId { get; init; }

	public ProjectReportItemJson() { }

	/// <summary>
	/// Keeps whatever the base builder adds, then appends ProjectType to the type part, Name to the
	/// data part and Phase to the status part. OrgName, Primary and OrgId are not shown.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(ProjectType)
			.Data.Add(Name)
			.Status.Add(Phase);

	public override string ToString()
	{
		var sb = new StringBuilder();
		sb.Append(@"ProjectReportItemJson");
		sb.Append(@" { ");
		if (this.PrintMembers(sb))
			sb.Append(@" ");
		sb.Append('}');
		return sb.ToString();
	}

	/// <summary>
	/// Appends a comma only when the base wrote something, then writes each property in declaration
	/// order. A null string appends nothing, so a missing name prints as "Name = " with no value.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(@", ");
		builder.Append(@"Name = ");
		builder.Append((object?)this.Name);
		builder.Append(@", ");
		builder.Append(@"OrgName = ");
		builder.Append((object?)this.OrgName);
		builder.Append(@", ");
		builder.Append(@"Phase = ");
		builder.Append((object?)this.Phase);
		builder.Append(@", ");
		builder.Append(@"Primary = ");
		builder.Append((object?)this.Primary);
		builder.Append(@", ");
		builder.Append(@"ProjectType = ");
		builder.Append((object?)this.ProjectType);
		builder.Append(@", ");
		builder.Append(@"OrgId = ");
		builder.Append(this.OrgId.ToString());
		return true;
	}

	// Methods
	public override int GetHashCode()
	{
		unchecked
		{
			// Folds the base hash and each property in turn as h * -1521134295 + next, wrapping on
			// overflow. For example, a base hash of 1 and a Name hash of 2 give -1521134293 before
			// OrgName is folded in. Null strings hash to zero.
			return (((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.Name)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.OrgName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.Phase)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.Primary)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.ProjectType)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.OrgId);
		}
	}

	public virtual bool Equals(ProjectReportItemJson? other) =>
		ReferenceEquals(this, other) || base.Equals((JsonBase<long>?)other) && EqualityComparer<string?>.Default.Equals(this.Name, other.Name) && EqualityComparer<string?>.Default.Equals(this.OrgName, other.OrgName) && EqualityComparer<string?>.Default.Equals(this.Phase, other.Phase) && EqualityComparer<string?>.Default.Equals(this.Primary, other.Primary) && EqualityComparer<string?>.Default.Equals(this.ProjectType, other.ProjectType) && EqualityComparer<long>.Default.Equals(this.OrgId, other.OrgId);

	/// <inheritdoc />
	protected override System.Type EqualityContract => typeof(ProjectReportItemJson);

	/// <summary>Initializes a new instance of the <see cref="ProjectReportItemJson" /> record.</summary>
	/// <param name="original">The original.</param>
	protected ProjectReportItemJson(ProjectReportItemJson original) : base(original)
	{
		this.Name = original.Name;
		this.OrgName = original.OrgName;
		this.Phase = original.Phase;
		this.Primary = original.Primary;
		this.ProjectType = original.ProjectType;
		this.OrgId = original.OrgId;
	}
}
