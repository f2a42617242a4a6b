/*
 * Holds one note with its subject, text, archive flag, date and id references to people and users,
 * on top of the long-keyed JsonBase. ToString and PrintMembers build the record's text form by
 * hand. ToString wraps the PrintMembers output in "NoteJson { ... }". PrintMembers lets the base
 * print its members first, then appends this record's nine properties in declared order.
 */
using System.Diagnostics;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZenleVik;

[DebuggerDisplay("{ToDebugDisplay(),nq}")]
public partial record NoteJson : JsonBase<long>
{
	public string? Subject { get; init; }

	public string? Note { get; init; }

	public bool Archived { get; init; }

	public DateTimeOffset? Date { get; init; }

	public IdReferenceJson<long, PersonJson>? Client { get; init; }

	public IdReferenceJson<long, PersonJson>? Company { get; init; }

	public IdReferenceJson<long, PersonJson>? Case { get; init; }

	public IdReferenceJson<long, UserJson>? Created_By { get; init; }

	public IdReferenceJson<long, UserJson>? Updated_By { get; init; }


	/// <summary>
	/// The debugger summary is the base builder's data plus the Subject text.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("NoteJson");
		builder.Append(" { ");
		// PrintMembers here always returns true, so the text always ends with " }".
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The ", " separator goes in only when the base wrote something, so the first own member
		// never follows a stray comma.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		// A null string or reference appends nothing, so a missing Subject prints as "Subject = ,"
		// rather than "null".
		builder.Append(nameof(Subject)); builder.Append(" = "); builder.Append((object?)Subject); builder.Append(", ");
		builder.Append(nameof(Note)); builder.Append(" = "); builder.Append((object?)Note); builder.Append(", ");
		builder.Append(nameof(Archived)); builder.Append(" = "); builder.Append(Archived.ToString()); builder.Append(", ");
		// A null Date's ToString gives an empty string, so it prints the same way as the null
		// references.
		builder.Append(nameof(Date)); builder.Append(" = "); builder.Append(Date.ToString()); builder.Append(", ");
		builder.Append(nameof(Client)); builder.Append(" = "); builder.Append((object?)Client); builder.Append(", ");
		builder.Append(nameof(Company)); builder.Append(" = "); builder.Append((object?)Company); builder.Append(", ");
		builder.Append(nameof(Case)); builder.Append(" = "); builder.Append((object?)Case); builder.Append(", ");
		builder.Append(nameof(Created_By)); builder.Append(" = "); builder.Append((object?)Created_By); builder.Append(", ");
		builder.Append(nameof(Updated_By)); builder.Append(" = "); builder.Append((object?)Updated_By);
		return true;
	}
}
