using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Columns = UniversalMigrator.Extract.LaserFiche.LaserFicheAdoNetExtractorConstants.DatabaseConstants.DocumentNode;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

// The DocumentNodeKind and DocumentNodeAttribute enums stand in LaserFicheConstants.cs.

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

/// <summary>
/// A folder, shortcut or document of the repository tree, read through the node column table; a
/// node without a parent sits at the root.
/// </summary>
internal record DocumentNode : LegacyRecord<long>
{
	public required DocumentNodeKind Kind { get; init; }
	public required ImmutableHashSet<DocumentNodeAttribute> Attributes { get; init; }
	public required string Name { get; init; }
	public required string Extension { get; init; }
	public required string MimeType { get; init; }
	public required string Comment { get; init; }
	public required long? Blob_StorageId { get; init; }
	public required long? StorageVolumeId { get; init; }
	public required DateTime Created_At { get; init; }
	public required string Created_By { get; init; }
	public required DateTime Updated_At { get; init; }
	public required string Updated_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);

	/// <summary>
	/// As with versions, a stored blob id of 0 becomes null.
	/// </summary>
	private static DocumentNode Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(Columns.Id),
		Kind = DocumentNodeKinds.Parse(Context.TryParseLong(Columns.Kind)),
		Attributes = DocumentNodeAttributes.Parse(Context.TryParseLong(Columns.Attributes)),
		Name = Context.TryParseString(Columns.Name, true),
		Extension = Context.TryParseString(Columns.Extension, true),
		MimeType = Context.TryParseString(Columns.MimeType, true),
		Comment = Context.TryParseString(Columns.Comment, true),
		Blob_StorageId = Context.TryParseLong(Columns.Blob_StorageId).DefaultIsNull(0),
		StorageVolumeId = Context.TryParseLong(Columns.StorageVolumeId),
		Created_At = Context.TryParseDateTime(Columns.Created_At),
		Created_By = Context.TryParseSid(Columns.Created_By),
		Updated_At = Context.TryParseDateTime(Columns.Updated_At),
		Updated_By = Context.TryParseSid(Columns.Updated_By),
	};

	/// <summary>
	/// The nodes whose parent is the given node; with no parent, the nodes at the root.
	/// </summary>
	public static IAsyncEnumerable<DocumentNode> ListChildrenAsync(string ConnectionString, DatabaseConnectionType ConnectionType, long? ParentId, CancellationToken Token = default)
	{
		var Query = ParentId is null
			? $"SELECT * FROM ({Columns.Query}) AS Nodes WHERE {Columns.ParentId} IS NULL"
			: $"SELECT * FROM ({Columns.Query}) AS Nodes WHERE {Columns.ParentId} = @ParentId";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, DataReaderParserContext.Create, Query, [new("@ParentId", ParentId)], Token);
	}

	public static IAsyncEnumerable<DocumentNode> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Columns.Query, Token);
}
