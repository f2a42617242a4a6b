/*
 * Models the reply for listing one note folder. It holds the shared directory id and deleted
 * flags, plus nullable lists of the subfolders, the directory hierarchy and the note entries in
 * the folder. ToString, Equals, GetHashCode and the copy constructor extend the BaseFolderDataJson
 * versions with these three lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
public record NoteFolderDataJson : BaseFolderDataJson
{
	public ImmutableArray<NoteFolderJson>? Directories { get; init; }
	public ImmutableArray<NoteFolderJson>? DirectoryHierarchy { get; init; }
	public ImmutableArray<NoteEntryJson>? Notes { get; init; }

	public override string ToString()
	{
		StringBuilder builder = new();
		_ = builder.Append(value: nameof(NoteFolderDataJson));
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

		_ = builder.Append(value: "Directories");
		_ = builder.Append(value: " = ");
		// A null list prints as an empty string, because Nullable's ToString returns "" when it
		// has no value.
		_ = builder.Append(value: Directories.ToString());
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "DirectoryHierarchy");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: DirectoryHierarchy.ToString());
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "Notes");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: Notes.ToString());

		return true;
	}
	/// <summary>
	/// Continues the base's multiply-and-add chain over Directories, DirectoryHierarchy and Notes
	/// in that order; keep it matching Equals.
	/// </summary>
	public override int GetHashCode() => ((((base.GetHashCode() * -1521134295) + EqualityComparer<ImmutableArray<NoteFolderJson>?>.Default.GetHashCode(obj: Directories)) * -1521134295) + EqualityComparer<ImmutableArray<NoteFolderJson>?>.Default.GetHashCode(obj: DirectoryHierarchy)) * -1521134295 + EqualityComparer<ImmutableArray<NoteEntryJson>?>.Default.GetHashCode(obj: Notes);

	/// <summary>
	/// Lists compare by wrapped array instance, not by content, so identical replies parsed
	/// separately are unequal.
	/// </summary>
	public virtual bool Equals(NoteFolderDataJson? other) => (ReferenceEquals(objA: this, objB: other)) || base.Equals(other: other) && EqualityComparer<ImmutableArray<NoteFolderJson>?>.Default.Equals(x: Directories, y: other.Directories) && EqualityComparer<ImmutableArray<NoteFolderJson>?>.Default.Equals(x: DirectoryHierarchy, y: other.DirectoryHierarchy) && EqualityComparer<ImmutableArray<NoteEntryJson>?>.Default.Equals(x: Notes, y: other.Notes);
	/// <summary>
	/// The copy shares the backing arrays of all three lists with the original.
	/// </summary>
	protected NoteFolderDataJson(NoteFolderDataJson original) : base(original: original)
	{
		Directories = original.Directories;
		DirectoryHierarchy = original.DirectoryHierarchy;
		Notes = original.Notes;
	}

	public NoteFolderDataJson()
	{
	}
}
