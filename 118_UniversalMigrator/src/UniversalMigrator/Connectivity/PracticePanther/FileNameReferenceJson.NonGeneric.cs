/*
 * Extends a reference record with an optional file name and writes its record members out by hand.
 * Text output, debugger data, hashing, equality and copying each run the base version first and
 * then add file_name. Printing, for example, yields the base members, a comma, then File_Name =
 * and the value.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record FileNameReferenceJson
	: ReferenceJson
{
	readonly string? file_name;
	public string? File_Name
	{
		get => file_name;
		init => file_name = value;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder
		(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(File_Name)
		;
	public override string ToString()
	{
		var Builder = new StringBuilder($"{nameof(FileNameReferenceJson)}");
		Builder.Append($": {nameof(IdJsonBase)}");
		if(PrintMembers(Builder)) Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	/// <summary>
	/// A null File_Name appends nothing after the equals sign. Returning true makes ToString add a
	/// trailing space.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if(base.PrintMembers(builder)) builder.Append($",");
		builder.Append($"{nameof(File_Name)} = ");
		builder.Append(File_Name);
		return true;
	}
	/// <summary>
	/// Scales the base hash by -1521134295 before adding the file name's hash, so base data and
	/// name both shift the result.
	/// </summary>
	public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(file_name);
	public virtual bool Equals(FileNameReferenceJson? other)
		=> ReferenceEquals(this, other) ||
			base.Equals(other) &&
			EqualityComparer<string?>.Default.Equals(file_name, other.file_name);
	/// <summary>
	/// Copy constructor used by with-expressions; it carries file_name over with the base data.
	/// </summary>
	protected FileNameReferenceJson(FileNameReferenceJson original)
		: base(original)
		=> file_name = original.file_name;
	public FileNameReferenceJson() { }
}
