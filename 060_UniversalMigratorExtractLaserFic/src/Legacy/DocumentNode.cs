using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// Describes the kind of document node.
/// </summary>
public enum DocumentNodeKind
{
	/// <unknown />
	Unknown,

	/// <summary>
	/// <c>0</c>: Folder.
	/// </summary>
	Folder,

	/// <summary>
	/// <c>-1</c>: Document shortcut.
	/// </summary>
	Shortcut,

	/// <summary>
	/// <c>-2</c>: Document.
	/// </summary>
	Document,
}

/// <summary>
/// Describes the kind of document node.
/// </summary>
internal static class DocumentNodeKinds
{
	/// <summary>
	/// Converts the raw storage type to a parsed value.
	/// </summary>
	/// <param name="Input">The input.</param>
	/// <returns>The parsed value.</returns>
	public static DocumentNodeKind Parse(long? Input)
	{
		// Storage codes are zero or negative: 0 is a folder, -1 a shortcut, -2 a document; null or
		// any other value gives Unknown.
		if (Input == 0L) return DocumentNodeKind.Folder;
		if (Input == -1L) return DocumentNodeKind.Shortcut;
		if (Input == -2L) return DocumentNodeKind.Document;

		return DocumentNodeKind.Unknown;
	}
}

/// <summary>
/// Describes the attributes associated with a document node.
/// </summary>
[Flags]
public enum DocumentNodeAttribute
{
	/// <unknown />
	Unknown,
	/// <summary>
	/// The value matches the storage bit, so the mask table below and this enum stay in step.
	/// </summary>
	HasVersions = 0x400,
}

/// <summary>
/// Describes the attributes associated with a document node.
/// </summary>
internal static class DocumentNodeAttributes
{
	/// <summary>
	/// Each attribute is returned as its own set member, not a combined flag value; unknown bits
	/// are dropped, so 0x401 gives only HasVersions and 0 gives an empty set.
	/// </summary>
	public static ImmutableHashSet<DocumentNodeAttribute> Parse(long Input)
	{
		var Output = new List<DocumentNodeAttribute>();

		var Pairs = new (int Mask, DocumentNodeAttribute Value)[]
		{
			(0x400, DocumentNodeAttribute.HasVersions),
		};

		// A bit counts only when all of its mask is set; new attributes need a row in the pair
		// table as well as an enum member.
		foreach (var (Mask, Attribute) in Pairs)
			if ((Input & Mask) == Mask)
				Output.Add(Attribute);

		return Output.ToImmutableHashSet();
	}
}
