/*
 * Describes one report column as read from JSON: the data field it binds to, its header title, and
 * its sorting, hiding, position, link and archive flags. Several wire names differ from the
 * property names. Like the sibling records, it folds every property into the printed form, the
 * hash and value equality. It copies every property in the copy constructor that with expressions
 * use, and shows Position and Title in the debugger display.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ReportColumnJson : JsonBase
{
	/// <summary>
	/// The wire property data is read into FieldName, not into a property named Data.
	/// </summary>
	[JsonPropertyName("data"), JsonInclude] public string? FieldName { get; init; }
	[JsonPropertyName("dotSelector"), JsonInclude] public string? DotSelector { get; init; }
	[JsonPropertyName("headerTitle"), JsonInclude] public string? Title { get; init; }
	[JsonPropertyName("sortable"), JsonInclude] public bool IsSortable { get; init; }
	/// <summary>
	/// Groupable is filled from sortValue, not from a separate field. It is a plain string, and
	/// nothing here parses it.
	/// </summary>
	[JsonPropertyName("sortValue"), JsonInclude] public string? Groupable { get; init; }
	[JsonPropertyName("database_field_type"), JsonInclude] public string? FieldType { get; init; }
	/// <summary>
	/// Read as a number from report_render_field_type_id. A missing value leaves it at zero, which
	/// looks the same as an explicit zero.
	/// </summary>
	[JsonPropertyName("report_render_field_type_id"), JsonInclude] public long ReportRenderFieldType { get; init; }
	[JsonPropertyName("link_ref"), JsonInclude] public string? LinkRef { get; init; }
	[JsonPropertyName("hidden"), JsonInclude] public bool IsHidden { get; init; }
	/// <summary>
	/// Read from canToggle. It is stored separately from IsHidden, and nothing in this record ties
	/// the two together.
	/// </summary>
	[JsonPropertyName("canToggle"), JsonInclude] public bool CanToggleHidden { get; init; }
	/// <summary>
	/// Position is read as a number; nothing here sorts columns by it or checks it for duplicates.
	/// </summary>
	[JsonPropertyName("position"), JsonInclude] public long Position { get; init; }
	[JsonPropertyName("sectionLink"), JsonInclude] public string? SectionLink { get; init; }
	/// <summary>
	/// IsObsolete takes the wire flag archived and stays false when that field is missing.
	/// </summary>
	[JsonPropertyName("archived"), JsonInclude] public bool IsObsolete { get; init; }

	public ReportColumnJson() { }

	/// <summary>
	/// Adds Position to the id part and Title to the data part of whatever the base builder
	/// produced. A column therefore shows by its position and header rather than by its field name.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Position)
			.Data.Add(Title);

	public override string ToString()
	{
		var sb = new StringBuilder();
		sb.Append(@"ReportColumnJson");
		sb.Append(@" { ");
		if (this.PrintMembers(sb))
			sb.Append(@" ");
		sb.Append('}');
		return sb.ToString();
	}

	/// <summary>
	/// Writes all thirteen properties in declaration order after the base members, separated by
	/// commas. Booleans print as True or False through ToString, and null strings print as an empty
	/// value.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(@", ");
		builder.Append(@"FieldName = ");
		builder.Append((object?)this.FieldName);
		builder.Append(@", ");
		builder.Append(@"DotSelector = ");
		builder.Append((object?)this.DotSelector);
		builder.Append(@", ");
		builder.Append(@"Title = ");
		builder.Append((object?)this.Title);
		builder.Append(@", ");
		builder.Append(@"IsSortable = ");
		builder.Append(this.IsSortable.ToString());
		builder.Append(@", ");
		builder.Append(@"Groupable = ");
		builder.Append((object?)this.Groupable);
		builder.Append(@", ");
		builder.Append(@"FieldType = ");
		builder.Append((object?)this.FieldType);
		builder.Append(@", ");
		builder.Append(@"ReportRenderFieldType = ");
		builder.Append(this.ReportRenderFieldType.ToString());
		builder.Append(@", ");
		builder.Append(@"LinkRef = ");
		builder.Append((object?)this.LinkRef);
		builder.Append(@", ");
		builder.Append(@"IsHidden = ");
		builder.Append(this.IsHidden.ToString());
		builder.Append(@", ");
		builder.Append(@"CanToggleHidden = ");
		builder.Append(this.CanToggleHidden.ToString());
		builder.Append(@", ");
		builder.Append(@"Position = ");
		builder.Append(this.Position.ToString());
		builder.Append(@", ");
		builder.Append(@"SectionLink = ");
		builder.Append((object?)this.SectionLink);
		builder.Append(@", ");
		builder.Append(@"IsObsolete = ");
		builder.Append(this.IsObsolete.ToString());
		return true;
	}

	// Methods
	public override int GetHashCode()
	{
		unchecked
		{
			// Combines the thirteen property hashes onto the base hash with the same
			// multiply-and-add step, wrapping silently inside unchecked. A false flag hashes to 0
			// and a true flag to 1, so flipping IsHidden alone changes the result.
			return ((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.FieldName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.DotSelector)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.Title)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsSortable)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.Groupable)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.FieldType)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.ReportRenderFieldType)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.LinkRef)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsHidden)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.CanToggleHidden)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.Position)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.SectionLink)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsObsolete);
		}
	}

	/// <summary>
	/// Two columns are equal only when the base parts match and all thirteen properties match.
	/// Strings are compared ordinally and case-sensitively.
	/// </summary>
	public virtual bool Equals(ReportColumnJson? other) =>
		ReferenceEquals(this, other) || base.Equals((JsonBase?)other) && EqualityComparer<string?>.Default.Equals(this.FieldName, other.FieldName) && EqualityComparer<string?>.Default.Equals(this.DotSelector, other.DotSelector) && EqualityComparer<string?>.Default.Equals(this.Title, other.Title) && EqualityComparer<bool>.Default.Equals(this.IsSortable, other.IsSortable) && EqualityComparer<string?>.Default.Equals(this.Groupable, other.Groupable) && EqualityComparer<string?>.Default.Equals(this.FieldType, other.FieldType) && EqualityComparer<long>.Default.Equals(this.ReportRenderFieldType, other.ReportRenderFieldType) && EqualityComparer<string?>.Default.Equals(this.LinkRef, other.LinkRef) && EqualityComparer<bool>.Default.Equals(this.IsHidden, other.IsHidden) && EqualityComparer<bool>.Default.Equals(this.CanToggleHidden, other.CanToggleHidden) && EqualityComparer<long>.Default.Equals(this.Position, other.Position) && EqualityComparer<string?>.Default.Equals(this.SectionLink, other.SectionLink) && EqualityComparer<bool>.Default.Equals(this.IsObsolete, other.IsObsolete);

	/// <inheritdoc />
	protected override System.Type EqualityContract => typeof(ReportColumnJson);

	/// <summary>Initializes a new instance of the <see cref="ReportColumnJson" /> record.</summary>
	/// <param name="original">The original.</param>
	protected ReportColumnJson(ReportColumnJson original) : base(original)
	{
		this.FieldName = original.FieldName;
		this.DotSelector = original.DotSelector;
		this.Title = original.Title;
		this.IsSortable = original.IsSortable;
		this.Groupable = original.Groupable;
		this.FieldType = original.FieldType;
		this.ReportRenderFieldType = original.ReportRenderFieldType;
		this.LinkRef = original.LinkRef;
		this.IsHidden = original.IsHidden;
		this.CanToggleHidden = original.CanToggleHidden;
		this.Position = original.Position;
		this.SectionLink = original.SectionLink;
		this.IsObsolete = original.IsObsolete;
	}
}
