/*
 * Describes one folder as a listing reply returns it: the id from JsonRecord<long>, a numeric
 * deleted marker, the owning matter, a name and an optional path. BaseFolderEndpoint reads
 * MatterId and passes the record to GetFullPath to build the path it requests. The document, email
 * and note folder records derive from it without new members. ToString, Equals and GetHashCode are
 * written out and call the base first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

public record BaseFolderJson : JsonRecord<long>
{
	/// <summary>
	/// Stored as a number, unlike the bool deleted flags on BaseFolderDataJson.
	/// </summary>
	public long IsDeleted { get; init; }
	public long MatterId { get; init; }
	public string Name { get; init; }
	public string? Path { get; init; }

	/// <summary>
	/// Appends Path and then Name to the data the base display builder has already gathered.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder: Builder).Data.Add(Path, Name);

	public override string ToString()
	{
		StringBuilder builder = new();
		_ = builder.Append(value: nameof(BaseFolderJson));
		_ = builder.Append(value: " { ");
		if (PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ' ');
		}
		_ = builder.Append(value: '}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ", ");
		}

		_ = builder.Append(value: "IsDeleted");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: IsDeleted.ToString());
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "MatterId");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: MatterId.ToString());
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "Name");
		_ = builder.Append(value: " = ");
		// Name and Path are appended as strings, and a null appends nothing, so a missing Path
		// prints as "Path = " with no value.
		_ = builder.Append(value: Name);
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "Path");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: Path);

		return true;
	}
	/// <summary>
	/// Combines base, IsDeleted, MatterId, Name and Path in that order with the same
	/// multiply-and-add steps. Keep it in step with Equals.
	/// </summary>
	public override int GetHashCode() => ((((((base.GetHashCode() * -1521134295) + EqualityComparer<long>.Default.GetHashCode(obj: IsDeleted)) * -1521134295) + EqualityComparer<long>.Default.GetHashCode(obj: MatterId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(obj: Name)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: Path);

	/// <summary>
	/// Strings compare ordinally and case-sensitively, so folders named "Docs" and "docs" are
	/// unequal, while two null Paths count as equal.
	/// </summary>
	public virtual bool Equals(BaseFolderJson? other) => (ReferenceEquals(objA: this, objB: other)) || base.Equals(other: other) && EqualityComparer<long>.Default.Equals(x: IsDeleted, y: other.IsDeleted) && EqualityComparer<long>.Default.Equals(x: MatterId, y: other.MatterId) && EqualityComparer<string>.Default.Equals(x: Name, y: other.Name) && EqualityComparer<string>.Default.Equals(x: Path, y: other.Path);
	/// <summary>
	/// Copy constructor for with-expressions: the base part first, then all four values.
	/// </summary>
	protected BaseFolderJson(BaseFolderJson original) : base(original: original)
	{
		IsDeleted = original.IsDeleted;
		MatterId = original.MatterId;
		Name = original.Name;
		Path = original.Path;
	}

	public BaseFolderJson()
	{
	}
}
