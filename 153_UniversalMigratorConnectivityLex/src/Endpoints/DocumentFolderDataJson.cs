/*
 * Models the reply for listing one document folder. On top of the directory id and deleted flags,
 * it carries the subfolders, the directory hierarchy, the files, the matter entries and an
 * optional display order. Each list is a nullable ImmutableArray, so a field missing from the
 * reply stays null rather than becoming an empty array. Id and ChildFolders are read-only aliases
 * of DirectoryId and Directories and are kept out of JSON. ToString, Equals, GetHashCode and the
 * copy constructor extend the BaseFolderDataJson versions with these five values.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
public record DocumentFolderDataJson : BaseFolderDataJson
{
	/// <summary>
	/// Null means the reply lacked the field; an empty array means it listed none.
	/// </summary>
	public ImmutableArray<DocumentFolderJson>? Directories { get; init; }
	public ImmutableArray<DocumentFolderJson>? DirectoryHierarchy { get; init; }
	public ImmutableArray<DocumentFileJson>? Files { get; init; }
	public ImmutableArray<DocumentFolderDataJsonMatter>? Matter { get; init; }

	/// <summary>
	/// The folder's place among its parent's folders, where the reply gives it.
	/// </summary>
	public long? DisplayOrder { get; init; }

	/// <summary>
	/// The id of the listed folder (its directory id).
	/// </summary>
	[JsonIgnore]
	public long Id => DirectoryId;

	/// <summary>
	/// The subfolders of the listed folder (its directories).
	/// </summary>
	[JsonIgnore]
	public ImmutableArray<DocumentFolderJson>? ChildFolders => Directories;

	public override string ToString()
	{
		StringBuilder builder = new();
		_ = builder.Append(value: nameof(DocumentFolderDataJson));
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
		_ = builder.Append(value: "Files");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: Files.ToString());
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "Matter");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: Matter.ToString());
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "DisplayOrder");
		_ = builder.Append(value: " = ");
		// A null DisplayOrder likewise prints nothing after "= ".
		_ = builder.Append(value: DisplayOrder.ToString());

		return true;
	}
	/// <summary>
	/// Operator precedence applies ^ after the additions, so the whole multiply-and-add total for
	/// the base and the four lists is XORed with DisplayOrder's hash. A null DisplayOrder hashes to
	/// 0 and leaves the total unchanged, while DisplayOrder = 3 flips its two lowest bits.
	/// </summary>
	public override int GetHashCode() => ((((((base.GetHashCode() * -1521134295) + EqualityComparer<ImmutableArray<DocumentFolderJson>?>.Default.GetHashCode(obj: Directories)) * -1521134295) + EqualityComparer<ImmutableArray<DocumentFolderJson>?>.Default.GetHashCode(obj: DirectoryHierarchy)) * -1521134295) + EqualityComparer<ImmutableArray<DocumentFileJson>?>.Default.GetHashCode(obj: Files)) * -1521134295 + EqualityComparer<ImmutableArray<DocumentFolderDataJsonMatter>?>.Default.GetHashCode(obj: Matter) ^ DisplayOrder.GetHashCode();

	/// <summary>
	/// ImmutableArray equality compares the wrapped array instances, not their items. Two
	/// separately deserialized replies with identical lists are therefore unequal, while a
	/// with-expression copy shares the arrays and stays equal.
	/// </summary>
	public virtual bool Equals(DocumentFolderDataJson? other) => (ReferenceEquals(objA: this, objB: other)) || base.Equals(other: other) && EqualityComparer<ImmutableArray<DocumentFolderJson>?>.Default.Equals(x: Directories, y: other.Directories) && EqualityComparer<ImmutableArray<DocumentFolderJson>?>.Default.Equals(x: DirectoryHierarchy, y: other.DirectoryHierarchy) && EqualityComparer<ImmutableArray<DocumentFileJson>?>.Default.Equals(x: Files, y: other.Files) && EqualityComparer<ImmutableArray<DocumentFolderDataJsonMatter>?>.Default.Equals(x: Matter, y: other.Matter) && DisplayOrder == other.DisplayOrder;
	/// <summary>
	/// Assigning an ImmutableArray copies only its wrapper, so the copy shares each list's backing
	/// array.
	/// </summary>
	protected DocumentFolderDataJson(DocumentFolderDataJson original) : base(original: original)
	{
		Directories = original.Directories;
		DirectoryHierarchy = original.DirectoryHierarchy;
		Files = original.Files;
		Matter = original.Matter;
		DisplayOrder = original.DisplayOrder;
	}

	public DocumentFolderDataJson()
	{
	}
}
