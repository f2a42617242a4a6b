/*
 * Holds the fields that every folder-listing reply shares: the listed directory's id, and whether
 * it sits in a deleted directory or a deleted matter. The document, email and note listing records
 * derive from it and add their own lists. ToString, PrintMembers, Equals, GetHashCode and the copy
 * constructor are written out by hand. Each one first calls the JsonRecord base and then handles
 * these three values, so subclasses chain onto the same text, hash and comparison.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
public record BaseFolderDataJson : JsonRecord
{
	public long DirectoryId { get; init; }
	public bool IsInDeletedDirectory { get; init; }
	public bool IsInDeletedMatter { get; init; }

	public override string ToString()
	{
		StringBuilder builder = new();
		_ = builder.Append(value: nameof(BaseFolderDataJson));
		_ = builder.Append(value: " { ");
		// This PrintMembers always returns true, so the text always has a space before the closing
		// brace, e.g. "BaseFolderDataJson { ..., DirectoryId = 7, IsInDeletedDirectory = False,
		// IsInDeletedMatter = False }".
		if (PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ' ');
		}
		_ = builder.Append(value: '}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The comma is written only when the base printed something, so no separator leads the
		// list when the base has no members.
		if (base.PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ", ");
		}

		_ = builder.Append(value: "DirectoryId");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: DirectoryId.ToString());
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "IsInDeletedDirectory");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: IsInDeletedDirectory.ToString());
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "IsInDeletedMatter");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: IsInDeletedMatter.ToString());

		return true;
	}
	/// <summary>
	/// Each step multiplies the running total by -1521134295 and adds the next member's hash, so
	/// the order (base, DirectoryId, IsInDeletedDirectory, IsInDeletedMatter) changes the result.
	/// It must cover the same members that Equals compares.
	/// </summary>
	public override int GetHashCode() => ((((base.GetHashCode() * -1521134295) + EqualityComparer<long>.Default.GetHashCode(obj: DirectoryId)) * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(obj: IsInDeletedDirectory)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(obj: IsInDeletedMatter);

	/// <summary>
	/// Because &amp;&amp; binds tighter than ||, the same instance is equal at once. Otherwise
	/// base.Equals must succeed before any of other's members are read, and then all three values
	/// must match.
	/// </summary>
	public virtual bool Equals(BaseFolderDataJson? other) => (ReferenceEquals(objA: this, objB: other)) || base.Equals(other: other) && EqualityComparer<long>.Default.Equals(x: DirectoryId, y: other.DirectoryId) && EqualityComparer<bool>.Default.Equals(x: IsInDeletedDirectory, y: other.IsInDeletedDirectory) && EqualityComparer<bool>.Default.Equals(x: IsInDeletedMatter, y: other.IsInDeletedMatter);
	/// <summary>
	/// Used by with-expressions: the base copies its own part first, then these three values are
	/// copied.
	/// </summary>
	protected BaseFolderDataJson(BaseFolderDataJson original) : base(original: original)
	{
		DirectoryId = original.DirectoryId;
		IsInDeletedDirectory = original.IsInDeletedDirectory;
		IsInDeletedMatter = original.IsInDeletedMatter;
	}

	public BaseFolderDataJson()
	{
	}
}
