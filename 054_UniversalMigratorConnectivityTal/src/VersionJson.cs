/*
 * Holds a version number read from JSON as six integer parts, and shows the first four as a
 * System.Version in the debugger display. Like the other records, it prints, hashes, compares and
 * copies every part.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record VersionJson : JsonBase
{
	[JsonPropertyName("major"), JsonInclude] public int Major { get; init; }
	[JsonPropertyName("minor"), JsonInclude] public int Minor { get; init; }
	[JsonPropertyName("build"), JsonInclude] public int Build { get; init; }
	[JsonPropertyName("revision"), JsonInclude] public int Revision { get; init; }
	/// <summary>
	/// MajorRevision and MinorRevision are stored separately from Revision; nothing here derives
	/// them from it or checks them against it.
	/// </summary>
	[JsonPropertyName("majorRevision"), JsonInclude] public int MajorRevision { get; init; }
	[JsonPropertyName("minorRevision"), JsonInclude] public int MinorRevision { get; init; }

	public VersionJson() { }

	/// <summary>
	/// Builds a System.Version from Major, Minor, Build and Revision, so 2, 1, 0, 5 display as
	/// 2.1.0.5. MajorRevision and MinorRevision are left out. A negative part makes the Version
	/// constructor throw ArgumentOutOfRangeException.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add((object)new Version(this.Major, this.Minor, this.Build, this.Revision));

	public override string ToString()
	{
		var sb = new StringBuilder();
		sb.Append(@"VersionJson");
		sb.Append(@" { ");
		if (this.PrintMembers(sb))
			sb.Append(@" ");
		sb.Append('}');
		return sb.ToString();
	}

	/// <summary>
	/// Prints all six parts after any base members, including MajorRevision and MinorRevision. For
	/// example: Major = 2, Minor = 1, Build = 0, Revision = 5, MajorRevision = 0, MinorRevision =
	/// 0.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(@", ");
		builder.Append(@"Major = ");
		builder.Append(this.Major.ToString());
		builder.Append(@", ");
		builder.Append(@"Minor = ");
		builder.Append(this.Minor.ToString());
		builder.Append(@", ");
		builder.Append(@"Build = ");
		builder.Append(this.Build.ToString());
		builder.Append(@", ");
		builder.Append(@"Revision = ");
		builder.Append(this.Revision.ToString());
		builder.Append(@", ");
		builder.Append(@"MajorRevision = ");
		builder.Append(this.MajorRevision.ToString());
		builder.Append(@", ");
		builder.Append(@"MinorRevision = ");
		builder.Append(this.MinorRevision.ToString());
		return true;
	}

	// Methods
	public override int GetHashCode()
	{
		unchecked
		{
			return (((((base.GetHashCode() * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.Major)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.Minor)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.Build)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.Revision)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.MajorRevision)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.MinorRevision);
		}
	}

	public virtual bool Equals(VersionJson? other) => ReferenceEquals(this, other) || base.Equals((JsonBase?)other) && EqualityComparer<int>.Default.Equals(this.Major, other.Major) && EqualityComparer<int>.Default.Equals(this.Minor, other.Minor) && EqualityComparer<int>.Default.Equals(this.Build, other.Build) && EqualityComparer<int>.Default.Equals(this.Revision, other.Revision) && EqualityComparer<int>.Default.Equals(this.MajorRevision, other.MajorRevision) && EqualityComparer<int>.Default.Equals(this.MinorRevision, other.MinorRevision);

	/// <inheritdoc />
	protected override Type EqualityContract => typeof(VersionJson);

	/// <summary>Initializes a new instance of the <see cref="VersionJson" /> record.</summary>
	/// <param name="original">The original.</param>
	protected VersionJson(VersionJson original) : base(original)
	{
		this.Major = original.Major;
		this.Minor = original.Minor;
		this.Build = original.Build;
		this.Revision = original.Revision;
		this.MajorRevision = original.MajorRevision;
		this.MinorRevision = original.MinorRevision;
	}
}
