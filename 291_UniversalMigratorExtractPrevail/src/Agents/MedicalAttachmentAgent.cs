/*
 * Turns each medical attachment record into the packets produced by walking its stored file or
 * folder. The parent record is looked up in the related-matter cache to decide whether the files
 * hang off a matter. A source path is then joined through the document-content include from the
 * history folder, the parent id and the file name. Those values and the document and communication
 * includes are handed to a TraverseFileSystem, and its expanded output is streamed back unchanged.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Prevail.Agents;


internal class MedicalAttachmentAgent
	: Agent<Medical_Attachment, Include_Any>
{
	public required Include_DocumentFolder Include_DocumentFolder
		{ protected get; init; }

	public required Include_DocumentFile Include_DocumentFile
		{ protected get; init; }

	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
		{ protected get; init; }

	public required Include_DocumentContent_RootPath Include_DocumentContent
		{ protected get; init; }

	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile
		{ protected get; init; }


	public required MedicalRelatedMatterCache RelatedMatters
		{ protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(Medical_Attachment Input, QueryExtractorInputContext InputContext)
	{
		string id = Frame.AggregateId(a.cu.avh(), Input.Id);
		string parentId = a.cu.ajx();
		string parentType = a.cu.ajx();
		
		string communicationId = GetMedicalId(Input.ParentId);


		// On a cache hit the attachment is filed under that matter with type MatterPacket; on a
		// miss, parentId and parentType keep their values from a.cu.ajx(). This must run before
		// the path is built, because parentId is also a path segment.
		if (RelatedMatters.ById.TryGetValue(Input.ParentId, out var relatedMatter) == true)
		{
			parentId = relatedMatter.MatterId;
			parentType = MigrationDbContextTables.MatterPacket;
			
		}


		string sourcePath = Include_DocumentContent.JoinPath([HistoryFolder, parentId, Input.FileName]);


		// Notes are left out by passing null for the note source path and both note includes, and
		// every file is placed in the medical-attachments category.
		var Traverse = new TraverseFileSystem()
		{
			SourcePath = sourcePath,
			SourcePath_Note = null,
			
			IdPrefix = id,

			Status = PacketStatus.ToMigrate,

			Include_DocumentFolder = Include_DocumentFolder,
			Include_DocumentFile = Include_DocumentFile,
			Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,

			Include_DocumentFileNote = null,
			Include_DocumentFolderNote = null,

			Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,
			CommunicationId = communicationId,
			ParentId = parentId,
			ParentType = parentType,


			DocumentCategoryId = DocumentCategoryId_MedicalAttachments,
			RelativePath = new[] { DocumentCategoryId_MedicalAttachments, }.ToImmutableList(),

			IfRootIsFolderAppendPath = ImmutableArray<string>.Empty,
			IfRootIsFolderAppendName = true,
		};

		// Expansion is synchronous, observes the input's cancellation token and yields each item
		// as it is produced.
		foreach (var i in Traverse.Expand(InputContext.Token))
			yield return i;
	}
}
