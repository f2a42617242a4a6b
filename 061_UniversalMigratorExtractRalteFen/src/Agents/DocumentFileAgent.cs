/*
 * Defines the agent for legacy DocumentFile rows, with required init properties for the file, note
 * and custom field value include switches and for the folder category, folder and user caches.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.RalteFen.Agents;


internal class DocumentFileAgent: Agent<DocumentFile, Include_Any>
{
	public required Include_DocumentFile	Include_DocumentFile	{ protected get; init; }
	public required Include_DocumentFileNote	Include_DocumentFileNote	{ protected get; init; }
	public required Include_DocumentFileCustomFieldValue	Include_DocumentFileCustomFieldValue	{ protected get; init; }

	/// <summary>
	/// Protected getters let only this agent and its subclasses read these caches, and init means
	/// they can be set only while the agent is being built.
	/// </summary>
	public required LookUpCodeCache_ByLookUpCodeCategory_BySubject	FolderCategories	{ protected get; init; }
	public required FoldersCache	FoldersCache	{ protected get; init; }
	public required UserCache_ByUserName	UserCache	{ protected get; init; }

	protected override async IAsyncEnumerable<object>	ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
	{
		yield break;
	}
}
