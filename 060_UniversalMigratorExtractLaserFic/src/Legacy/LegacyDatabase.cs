/*
 * Gives the extractor its record readers: GetSources registers the bulk list methods of seven
 * record types. The DocumentNode_ and DocumentVersion_ methods read the children, versions, custom
 * field values and tags of one node on demand. Each of them calls Connection.Optimize afresh,
 * passes the result's connection string and type to the record's own list method, and returns that
 * async stream as is.
 */
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// The LaserFiche repository database: the readers of the record types that the caches and agents
/// list, and the children, versions, field values and tags of one node that the tree walk reads.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ CustomFieldCategory.ListAsync },
		{ CustomFieldCategoryEntry.ListAsync },
		{ CustomFieldDefinition.ListAsync },
		{ CustomFieldPreset.ListAsync },
		{ StorageVolume.ListAsync },
		{ Tag.ListAsync },
		{ User.ListAsync },
	};

	/// <summary>
	/// ParentId is nullable and passed through unchanged, so what a null parent lists is decided by
	/// DocumentNode.ListChildrenAsync.
	/// </summary>
	public IAsyncEnumerable<DocumentNode> DocumentNode_ListChildrenAsync(long? ParentId, CancellationToken Token = default)
	{
		var Database = Connection.Optimize();

		return DocumentNode.ListChildrenAsync(Database.ConnectionString, Database.ConnectionType, ParentId, Token);
	}

	public IAsyncEnumerable<DocumentVersion> DocumentNode_ListVersionsAsync(long DocumentNodeId, CancellationToken Token = default)
	{
		var Database = Connection.Optimize();

		return DocumentVersion.ListForDocumentNodeAsync(Database.ConnectionString, Database.ConnectionType, DocumentNodeId, Token);
	}

	public IAsyncEnumerable<DocumentNodeCustomFieldValue> DocumentNode_ListCustomFieldValuesAsync(long DocumentNodeId, CancellationToken Token = default)
	{
		var Database = Connection.Optimize();

		return DocumentNodeCustomFieldValue.ListForDocumentNodeAsync(Database.ConnectionString, Database.ConnectionType, DocumentNodeId, Token);
	}

	public IAsyncEnumerable<TagRelatedDocumentNode> DocumentNode_ListTagsAsync(long DocumentNodeId, CancellationToken Token = default)
	{
		var Database = Connection.Optimize();

		return TagRelatedDocumentNode.ListForDocumentNodeAsync(Database.ConnectionString, Database.ConnectionType, DocumentNodeId, Token);
	}

	/// <summary>
	/// A version is picked by node id and version number together, and both go on to
	/// DocumentVersionCustomFieldValue.ListForVersionAsync.
	/// </summary>
	public IAsyncEnumerable<DocumentVersionCustomFieldValue> DocumentVersion_ListCustomFieldValuesAsync(long DocumentNodeId, long VersionNumber, CancellationToken Token = default)
	{
		var Database = Connection.Optimize();

		return DocumentVersionCustomFieldValue.ListForVersionAsync(Database.ConnectionString, Database.ConnectionType, DocumentNodeId, VersionNumber, Token);
	}
}
