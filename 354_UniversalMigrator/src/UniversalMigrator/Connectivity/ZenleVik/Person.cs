/*
 * Holds two person shapes: PersonCommand, a set of optional values layered on ContactCommand, and
 * PersonJson, the person as read, layered on ContactJson. The command builds its content by taking
 * the base ExpandoObject and passing each Optional with its property name to McAdd in declared
 * order. The JSON record prints itself like the other records. The two shapes do not match name
 * for name: the command has Middle_Name and a DateOnly Birthdate, while the JSON has
 * Middle_Initial, a string Birthdate and a People_Group reference.
 */
using System.Diagnostics;
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

[DebuggerDisplay("{ToDebugDisplay(),nq}")]
public partial record PersonCommand : ContactCommand
{
	/// <summary>
	/// Each Optional starts as a fresh default instance, so every property holds an Optional even
	/// when an initializer sets none.
	/// </summary>
	public Optional<string> First_Name { get; init; } = new();

	public Optional<string> Middle_Name { get; init; } = new();

	public Optional<string> Last_Name { get; init; } = new();

	public Optional<DateOnly> Birthdate { get; init; } = new();

	public Optional<string> Cell_Phone_Number { get; init; } = new();

	public Optional<string> Work_Phone_Number { get; init; } = new();

	public Optional<string> Home_Phone_Number { get; init; } = new();


	/// <summary>
	/// The base content is built first, so the contact-level entries come before the person fields.
	/// Names come from nameof, so renaming a property also changes the name passed to McAdd.
	/// </summary>
	protected override ExpandoObject GetNextContent()
		=> base.GetNextContent()
			.McAdd(First_Name, nameof(First_Name))
			.McAdd(Middle_Name, nameof(Middle_Name))
			.McAdd(Last_Name, nameof(Last_Name))
			.McAdd(Birthdate, nameof(Birthdate))
			.McAdd(Cell_Phone_Number, nameof(Cell_Phone_Number))
			.McAdd(Work_Phone_Number, nameof(Work_Phone_Number))
			.McAdd(Home_Phone_Number, nameof(Home_Phone_Number));
}

[DebuggerDisplay("{ToDebugDisplay(),nq}")]
public partial record PersonJson : ContactJson
{
	public string? First_Name { get; init; }

	public string? Middle_Initial { get; init; }

	public string? Last_Name { get; init; }

	public string? Birthdate { get; init; }

	public string? Cell_Phone_Number { get; init; }

	public string? Work_Phone_Number { get; init; }

	public string? Home_Phone_Number { get; init; }

	public IdReferenceJson<long>? People_Group { get; init; }


	/// <summary>
	/// The three name parts go in as one array entry after the base data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([First_Name, Middle_Initial, Last_Name]);

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("PersonJson");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Birthdate is kept as a string here, so it prints as stored, with no date formatting.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append(nameof(First_Name)); builder.Append(" = "); builder.Append((object?)First_Name); builder.Append(", ");
		builder.Append(nameof(Middle_Initial)); builder.Append(" = "); builder.Append((object?)Middle_Initial); builder.Append(", ");
		builder.Append(nameof(Last_Name)); builder.Append(" = "); builder.Append((object?)Last_Name); builder.Append(", ");
		builder.Append(nameof(Birthdate)); builder.Append(" = "); builder.Append((object?)Birthdate); builder.Append(", ");
		builder.Append(nameof(Cell_Phone_Number)); builder.Append(" = "); builder.Append((object?)Cell_Phone_Number); builder.Append(", ");
		builder.Append(nameof(Work_Phone_Number)); builder.Append(" = "); builder.Append((object?)Work_Phone_Number); builder.Append(", ");
		builder.Append(nameof(Home_Phone_Number)); builder.Append(" = "); builder.Append((object?)Home_Phone_Number); builder.Append(", ");
		builder.Append(nameof(People_Group)); builder.Append(" = "); builder.Append((object?)People_Group);
		return true;
	}
}
