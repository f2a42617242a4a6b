/*
 * Converts each legacy document template record into migration output by locating its file beneath
 * the template folder of the document content root and walking it with a file system traversal.
 * The item's id becomes the id prefix, and results are yielded as the traversal produces them.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Extract.Prevail.Agents;
using UniversalMigrator.Extract.Prevail;

#pragma warning disable IDE0005
#pragma warning restore IDE0005

namespace UniversalMigrator.Extract.Prevail.Agents
{
	internal abstract class DocumentTemplateAgent : Agent<UniversalMigrator.Extract.Prevail.Legacy.DocumentTemplate, Include_Any>
	{
		/// <summary>
		/// The include settings are required and init-only, so they must be supplied at
		/// construction; their protected getters expose them only to this class and subclasses.
		/// </summary>
		public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

		public required Include_DocumentFile Include_DocumentFile { protected get; init; }

		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

		public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Extract.Prevail.Legacy.DocumentTemplate Input, QueryExtractorInputContext InputContext)
		{
			string DocTemplateId = GetDocTemplateId(Input.Id);
			// The path is the template folder joined with the record's file name.
			string SourcePath = Include_DocumentContent.JoinPath([
				TemplateFolder,
				Input.FileName,
			]);

			// Note and communication includes are null, and items are filed as active matter
			// packets under the template parent with the template category.
			TraverseFileSystem Folder = new()
			{
				SourcePath = SourcePath,
				SourcePath_Note = null,
				IdPrefix = DocTemplateId,

				Status = PacketStatus.Active,

				Include_DocumentFolder = Include_DocumentFolder,
				Include_DocumentFile = Include_DocumentFile,
				Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
				Include_DocumentFileNote = null,
				Include_DocumentFolderNote = null,
				Include_CommunicationRelatedDocumentFile = null,

				CommunicationId = null,
				ParentId = DocumentTemplateParentId,
				ParentType = MigrationDbContextTables.MatterPacket,

				DocumentCategoryId = DocumentCategoryId_Template,

				RelativePath = ImmutableList.Create<string>(),
				IfRootIsFolderAppendPath = ImmutableArray<string>.Empty,
				IfRootIsFolderAppendName = true,
			};

			// The token is passed into the synchronous expansion, and each extracted object is
			// re-yielded unchanged.
			foreach (object Extract in Folder.Expand(InputContext.Token))
			{
				yield return Extract;
			}
		}
	}
}
