/*
 * Office record with a name, fax and main phone numbers and an address, on the long-keyed
 * JsonBase. It has the same hand-written text form as the other records: ToString wraps
 * PrintMembers, which prints the base members first and then these four.
 */
using System.Diagnostics;
using System.Text;

namespace UniversalMigrator.Connectivity.ZenleVik;

[DebuggerDisplay("{ToDebugDisplay(),nq}")]
public partial record OfficeJson : JsonBase<long>
{
	public string? Name { get; init; }

	public string? Fax_Phone { get; init; }

	public string? Main_Phone { get; init; }

	public AddressJson? Address { get; init; }


	/// <summary>
	/// Only the office Name is added to the base debugger data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("OfficeJson");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append(nameof(Name)); builder.Append(" = "); builder.Append((object?)Name); builder.Append(", ");
		builder.Append(nameof(Fax_Phone)); builder.Append(" = "); builder.Append((object?)Fax_Phone); builder.Append(", ");
		builder.Append(nameof(Main_Phone)); builder.Append(" = "); builder.Append((object?)Main_Phone); builder.Append(", ");
		// Address is the last member, so no separator follows it; a null Address prints as an
		// empty value.
		builder.Append(nameof(Address)); builder.Append(" = "); builder.Append((object?)Address);
		return true;
	}
}
