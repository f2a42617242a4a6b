/*
 * A record that carries the children of one document folder: the matter and parent folder
 * identifiers plus optional immutable lists of file items and subfolder items. It has value
 * equality and hashing over those four values and everything the base record compares. Its
 * debugger display shows item counts, and its printed form lists each member.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

#nullable enable

namespace UniversalMigrator.Connectivity.Pelvato;

public record DocumentFolderChildrenJson : JsonRecord
{
	public string? MatterId
	{
		get => rs;
		init => rs = value;
	}
	readonly string? rs;
	public string? ParentFolderId
	{
		get => rt;
		init => rt = value;
	}
	readonly string? rt;
	public ImmutableArray<DocumentFileItemJson>? Files
	{
		get => ru;
		init => ru = value;
	}
	readonly ImmutableArray<DocumentFileItemJson>? ru;
	public ImmutableArray<DocumentFolderItemJson>? Folders
	{
		get => rv;
		init => rv = value;
	}
	readonly ImmutableArray<DocumentFolderItemJson>? rv;
	
	/// <summary>
	/// Shows only how many files and folders there are, after the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data
				.AddCount<DocumentFileItemJson>(Files, a.ak.aoe())
				.Data
				.AddCount<DocumentFolderItemJson>(Folders, a.ak.aof());

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator is added only when the base record wrote members, so the output never
		// starts with a stray separator.
		if (base.PrintMembers(builder))
			builder.Append(a.ak.aga());

		builder.Append(a.ak.aoh());
		builder.Append(MatterId);
		builder.Append(a.ak.anw());
		builder.Append(ParentFolderId);
		builder.Append(a.ak.aoi());
		// `Files` is a nullable struct, so when it is absent this prints empty text rather than
		// throwing.
		builder.Append(Files.ToString());
		builder.Append(a.ak.aoj());
		builder.Append(Folders.ToString());

		return true;
	}
	
	/// <summary>
	/// `ImmutableArray` compares by the reference of its underlying array. Two records whose lists
	/// hold equal items in different arrays therefore hash and compare as unequal.
	/// </summary>
	public override int GetHashCode() =>
		(((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(rs)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(rt)) * -1521134295 + EqualityComparer<ImmutableArray<DocumentFileItemJson>?>.Default.GetHashCode(ru)) * -1521134295 + EqualityComparer<ImmutableArray<DocumentFolderItemJson>?>.Default.GetHashCode(rv);

	public virtual bool Equals(DocumentFolderChildrenJson? other) =>
		ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(rs, other.rs) && EqualityComparer<string?>.Default.Equals(rt, other.rt) && EqualityComparer<ImmutableArray<DocumentFileItemJson>?>.Default.Equals(ru, other.ru) && EqualityComparer<ImmutableArray<DocumentFolderItemJson>?>.Default.Equals(rv, other.rv);

	/// <summary>
	/// Copy constructor used by `with` expressions; the copies share the same underlying arrays.
	/// </summary>
	protected DocumentFolderChildrenJson(DocumentFolderChildrenJson original) : base(original)
	{
		rs = original.rs;
		rt = original.rt;
		ru = original.ru;
		rv = original.rv;
	}

	public DocumentFolderChildrenJson()
	{
	}
}
