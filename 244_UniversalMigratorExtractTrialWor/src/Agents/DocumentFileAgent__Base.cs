/*
 * Turns each document record into file-system traversal output by yielding, for every link on the
 * document and every parent id, whatever a configured TraverseFileSystem expands to. Subclasses
 * fix TDocument and may override the folder and id choices. The three required Include settings
 * are set at init and handed unchanged to every traversal.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

#pragma warning disable
internal abstract class DocumentFileAgent__Base<TDocument>
	: Agent<TDocument, Include_Any>
	where TDocument : Documents__Base
{
    public required Include_DocumentFolder Include_DocumentFolder { get; init; }

    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	
	/// <summary>
	/// Built once per closed generic type from Prefixes, giving each document type a one-element
	/// relative folder path.
	/// </summary>
	private static ImmutableDictionary<Type, ImmutableList<string>> Folders { get; }
		= Prefixes!
			.ToImmutableDictionary(
				x => x.Key,
				x => new[] { x.Value }.ToImmutableList()
			);

	protected virtual ImmutableList<string> GetFolder(TDocument Input)
	{
		// Types with no entry get an empty list rather than null, so their files get no extra
		// relative folder.
		return Folders.TryGetValue(Input.GetType(), Default: default!) ?? [];
	}

	protected virtual string GetId(TDocument Input) { return Frame.AggregateId(GetPrefix(typeof(TDocument)), $"{Input.Id}"); }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TDocument Input, QueryExtractorInputContext InputContext)
	{
		var Id_This = GetId(Input);

		// Candidate parents are one contact id and two matter ids, passed through AllValidOrBlank
		// before use.
		var Ids = new []
		{
			(MigrationDbContextTables.ContactPacket, Id_Contact_Contacts(Input.Parent_ContactId_Contacts)),
			(MigrationDbContextTables.MatterPacket, Id_Matter_CaseTable(Input.Parent_MatterId_CaseTable)),
			(MigrationDbContextTables.MatterPacket, Id_Matter_Intake(Input.Parent_MatterId_Intake))
		}.AllValidOrBlank()
		.ToList();

		var Folder = GetFolder(Input);

		foreach (var KvP in Input.Links())
		{
			var (Path, LinkLink) = KvP;

			var Link = ParseLink(LinkLink);

			var SourcePath = Link.File_Path;

			// Links without both a source path and a file name produce no output.
			if (SourcePath.IsBlank() || ParseLink(LinkLink).File_Name.IsBlank())
				continue;
			
			// Runs one traversal per parent, so a file under two parents is emitted twice;
			// IdPrefix joins document id, parent id and link path so those ids differ.
			foreach (var (ParentType, ParentId) in Ids)
			{
				var Expand = new UniversalMigrator.Extract.Folder.TraverseFileSystem()
				{
					SourcePath_Note = null,
					SourcePath = SourcePath,
                    IdPrefix = Frame.AggregateId(Id_This, ParentId, Path),
                    Status = PacketStatus.Default,
                    Include_DocumentFolder = Include_DocumentFolder,
                    Include_DocumentFile = Include_DocumentFile,
                    Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
                    Include_DocumentFileNote = null,
                    Include_DocumentFolderNote = null,
                    Include_CommunicationRelatedDocumentFile = null,
                    CommunicationId = null,
                    ParentId = ParentId,
                    ParentType = ParentType,
                    DocumentCategoryId = HarnessMatterCategory._99___MIGRATION_FAILURES,
                    RelativePath = Folder,
                    IfRootIsFolderAppendPath = [Path],
                    IfRootIsFolderAppendName = false
				};

				// Results are streamed lazily, with the cancellation token passed into Expand.
				foreach (var _ in Expand.Expand(InputContext.Token))
					yield return _;
			}
		}
	}
}
