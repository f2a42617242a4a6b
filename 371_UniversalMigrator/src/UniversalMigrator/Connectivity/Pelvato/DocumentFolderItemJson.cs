/*
 * A folder entry that adds a parent identifier to the base content item. The identifier takes part
 * in equality, hashing, and printed output.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
#nullable enable

namespace UniversalMigrator.Connectivity.Pelvato;

public record DocumentFolderItemJson : DocumentContentItem
{
	public string? ParentId
	{
		get => rw;
		init => rw = value;
	}
	readonly string? rw;
	
	/// <summary>
	/// Appends the item's `Name` after whatever the base display builds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(a.ak.aga());

		builder.Append(a.ak.aym());
		builder.Append(ParentId);

		return true;
	}

	public override int GetHashCode() =>
		base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(rw);

	/// <summary>
	/// Equal only if the base members match and `ParentId` matches by ordinal string comparison,
	/// with null equal only to null.
	/// </summary>
	public virtual bool Equals(DocumentFolderItemJson? other) =>
		ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(rw, other.rw);

	protected DocumentFolderItemJson(DocumentFolderItemJson original) : base(original) =>
		rw = original.rw;

	public DocumentFolderItemJson()
	{
	}
}
