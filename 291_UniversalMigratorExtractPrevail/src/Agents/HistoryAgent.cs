/*
 * Converts each history record into a communication, its matter relation, creator and editor
 * participants, and the documents stored in its folders. Each kind of packet is yielded only when
 * its include option is enabled. Every packet is keyed by the history id, so relations and
 * documents point at the communication yielded first. Document folders are resolved under the
 * history folder of the record's matter and expanded by a file-system traversal. Records are
 * deduplicated by id before conversion.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class HistoryAgent : Agent<History, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }


	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(History Input, QueryExtractorInputContext InputContext)
	{
		string Id_History = GetHistoryId(Input.Id);
		// Documents link back to the communication through this id, which is the history id
		// itself.
		string Id_Document_Folder_External = Id_History;
		string Id_Matter = Input.MatterId;

		// -- Communication -- //
		var ParentType = MigrationDbContextTables.MatterPacket;

		if (Include_Communication.IsEnabled())
		{
			// The start is the record's date placed in the target time zone, and the end adds the
			// duration. For example, a 30-minute entry starting at 10:00 ends at 10:30 in that
			// zone.
			var Communication_Start = Input.Date.WithTimeZone(TargetTimeZone.Value);
			var Communication_End = Communication_Start + Input.Duration;
			var Description = Input.Description;

			yield return new Frame<CommunicationPacket>
			{
				Original =
				{
					Status = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Valid,
					Id = Id_History,
					Kind = Input.Type,
					Subject = Input.Subject,
					Body = { Text = Description },
					Date =
					{
						// --- From ---
						From = Communication_Start,

						// --- Till ---
						Till = Communication_End
					},
				}
			}.WithMeta(Input).Create();
		}

		// --- Relation-Matter --- 
		if (Include_CommunicationRelatedMatter.IsEnabled())
		{
			// The relation packet reuses the history id as its own id, giving one matter relation
			// per history.
			var Id_Entity = Input.MatterId;
			var Type_Entity = MigrationDbContextTables.MatterPacket;

			yield return new Frame<CommunicationRelatedEntityPacket>
			{
				Original =
				{
					Id = Id_History,
					Communication = { Id = Id_History },
					RelatedTo = PolymorphicIds.From(Id_Entity, Type_Entity)
				}
			}.Create();
		}

		// --- Relation-Participatings --- 
		if (Include_CommunicationParticipatingUser.IsEnabled())
		{
			// Created_By becomes the sender and Updated_By the editor. The role name tags each
			// packet and, aggregated with the history id, gives the two participant packets
			// distinct ids.
			var Users = new (string Role_Name, string Id_User, CommunicationParticipatingPacketRole Role)[]
			{
				(CommunicationParticipatingPacketRole_CreatedBy, Input.Created_By, CommunicationParticipatingPacketRole.Sender),
				(CommunicationParticipatingPacketRole_UpdatedBy, Input.Updated_By, CommunicationParticipatingPacketRole.Editor),
			};

			foreach (var (Role_Name, Id_User, Role) in Users)
			{
				// CreateIfValid rather than Create, so whether each participant is emitted depends
				// on the packet passing validation.
				yield return new Frame<CommunicationParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id_History, Role_Name),
						Role = Role,
						ReferenceCode = Role_Name,
						Communication = { Id = Id_History },
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = Id_User
						}
					}
				}.CreateIfValid();
			}
		}


		// --- Document ---
		foreach (var (Path, HasErrorAsExceptions, HasErrorAsLogs) in AgentHelpers.IncludeMatchingFolders(Input.Files))
		{
			// Each matching folder resolves to content root, then history folder, then matter id,
			// then the folder path. The flags returned with it decide whether traversal errors are
			// thrown or logged.
			string SourcePath = Include_DocumentContent.JoinPath([
				HistoryFolder,
				Id_Matter,
				Path
			]);

			// The id prefix combines history id and folder path, so documents from different
			// folders of the same history get separate ids.
			TraverseFileSystem DocumentExtractor = new()
			{
				SourcePath = SourcePath,
				SourcePath_Note = null,
				IdPrefix = Frame.AggregateId([Id_History, Path]),
				Status = PacketStatus.Valid,
				Include_DocumentFolder = Include_DocumentFolder,
				Include_DocumentFile = Include_DocumentFile,
				Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
				Include_DocumentFileNote = null,
				Include_DocumentFolderNote = null,
				Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,
				CommunicationId = Id_Document_Folder_External,
				ParentId = Id_Matter,
				ParentType = ParentType,
				DocumentCategoryId = DocumentCategoryId_History,
				RelativePath = [DocumentCategoryId_History],
				IfRootIsFolderAppendPath = [],
				IfRootIsFolderAppendName = true,

				Errors_As_Exceptions = HasErrorAsExceptions,
				Errors_As_Logs = HasErrorAsLogs,
			};

			foreach (var Item in DocumentExtractor.Expand(InputContext.Token)) yield return Item;
		}
	}
	/// <summary>
	/// DistinctBy keeps the first record for each id and drops later ones. A history returned twice
	/// by the base query therefore does not emit its packets twice.
	/// </summary>
	protected override IAsyncEnumerable<History> GetItemsAsync(CancellationToken Token) =>
		base.GetItemsAsync(Token).DistinctBy(x => x.Id);
}
