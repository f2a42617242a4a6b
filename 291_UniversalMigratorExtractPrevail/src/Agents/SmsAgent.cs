/*
 * Turns one legacy SMS record into a lazy stream of migration packets. The stream holds the
 * text-message communication, its link to the matter, participant entries for the user and the
 * phone number, and then the document folders and files under each attached file path. Each group
 * is gated by its own include switch, and a disabled switch yields nothing for that group. Every
 * produced id derives from the single SMS id, which keeps the packets joined to one record.
 */
using static UniversalMigrator.Extract.Prevail.Legacy.CommunicationPermissions;

namespace UniversalMigrator.Extract.Prevail.Agents;

/// <summary>
/// The Include_ switches must be set at initialization and can be read only by this class and its
/// subclasses. They decide which packet kinds ConvertItemAsync emits.
/// </summary>
class SmsAgent : Agent<Legacy.SmsCommunication, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber { protected get; init; }

	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.SmsCommunication Input, QueryExtractorInputContext InputContext)
	{
		var smsPacketId = GetSmsId(Input.Id);
		// The communication id equals the SMS id, so the matter link, the participants and the
		// documents all point at the same communication record.
		var communicationPacketId = smsPacketId;
		var matterPacketId = Input.MatterId;
		// This is the parent type for documents in the traversal below. The matter link uses the
		// same table constant directly.
		var matterPacketType = MigrationDbContextTables.MatterPacket;

		if (Include_Communication.IsEnabled())
		{
			// The legacy date is expressed in the target time zone before it becomes the
			// communication's start time.
			var occured = Input.Date.WithTimeZone(TargetTimeZone.Value);
			var description = Input.Description;

			yield return new Frame<CommunicationPacket>
				{
					Original =
						{
							Id = smsPacketId,
							Kind = CommunicationPacketKind.TextMessage,
							Body = { Text = description },
							Date = { From = occured },
						}
				}
				.WithMeta(Input)
				.Create();
		}

		if (Include_CommunicationRelatedMatter.IsEnabled())
		{
			yield return new Frame<CommunicationRelatedEntityPacket>
				{
					Original =
						{
							Id = smsPacketId,
							Communication = { Id = communicationPacketId },
							RelatedTo = PolymorphicIds.From(matterPacketId, MigrationDbContextTables.MatterPacket),
						}
				}
				.Create();
		}

		if (Include_CommunicationParticipatingUser.IsEnabled() || Include_CommunicationParticipatingPhoneNumber.IsEnabled())
		{
			var createdBy = Input.Created_By;
			var phoneRaw = Input.Phone;

			var fromRole = CommunicationParticipatingPacketRole.Sender;
			var toRole = CommunicationParticipatingPacketRole.Recipient;

			// Outbound messages start with the user as Sender and the phone as Recipient. Inbound
			// messages swap the two roles, so the user becomes Recipient and the phone number
			// becomes Sender.
			if (!Input.Outbound)
			{
				(fromRole, toRole) = (toRole, fromRole);
			}

			if (Include_CommunicationParticipatingUser.IsEnabled())
			{
				(string From, string PacketId, CommunicationParticipatingPacketRole Role)[] idVariants =
				[
					(CreatedBy, createdBy, fromRole),
				];

				foreach (var (from, packetId, role) in idVariants)
				{
					// The id combines the SMS id with the reference code, so the user participant
					// stays distinct from the phone participant of the same message.
					yield return new Frame<CommunicationParticipatingEntityPacket>
						{
							Original =
								{
									Id = Frame.AggregateId(smsPacketId, from),
									Role = role,
									ReferenceCode = from,

									Communication = { Id = communicationPacketId },
									Participant =
										{
											Type = MigrationDbContextTables.UserPacket,
											Id = packetId,
										},
								}
						}
						.CreateIfValid();
				}
			}

			// The phone takes toRole, the opposite of the user's fromRole, so the two participants
			// always hold different roles.
			if (Include_CommunicationParticipatingPhoneNumber.IsEnabled())
			{
				(string From, string PhoneNumber, CommunicationParticipatingPacketRole Role)[] phoneVariants =
				[
					(PhonesFrom, phoneRaw, toRole),
				];

				foreach (var (from, phoneNumber, role) in phoneVariants)
				{
					yield return new Frame<CommunicationParticipatingPhoneNumberPacket>
						{
							Original =
								{
									Id = Frame.AggregateId(smsPacketId, from),
									Role = role,
									ReferenceCode = from,

									Communication = { Id = communicationPacketId },
									Participant =
										{
											PhoneNumber = phoneNumber,
										},
								}
						}
						.CreateIfValid();
				}
			}
		}

		{
			// No switch is checked at this level. The folder, file, latest-version and
			// related-document switches are passed on to the traversal, and only files returned by
			// IncludeMatchingFolders are visited.
			foreach (var file in AgentHelpers.IncludeMatchingFolders(Input.Files))
			{
				// The path is built from the history folder, the matter id and the file's own
				// path, in that order.
				var sourcePath = Include_DocumentContent.JoinPath([
					HistoryFolder,
					matterPacketId,
					file.Path]);

				// IdPrefix mixes the SMS id with the file path, so two attached paths on one
				// message get separate ids.
				foreach (var i in new Folder.TraverseFileSystem
					{
						SourcePath = sourcePath,
						SourcePath_Note = null,

						IdPrefix = Frame.AggregateId(smsPacketId, file.Path),
						Status = PacketStatus.Active,

						Include_DocumentFolder = Include_DocumentFolder,
						Include_DocumentFile = Include_DocumentFile,
						Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,

						Include_DocumentFileNote = null,
						Include_DocumentFolderNote = null,

						Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,
						CommunicationId = communicationPacketId,

						ParentId = matterPacketId,
						ParentType = matterPacketType,
						DocumentCategoryId = DocumentCategoryId_SMS,
						RelativePath = [DocumentCategoryId_SMS],
						IfRootIsFolderAppendPath = [],
						IfRootIsFolderAppendName = true,

						Errors_As_Exceptions = file.Errors_As_Exceptions,
						Errors_As_Logs = file.Errors_As_Logs,
					}
					.Expand(InputContext.Token))
				{
					// Items from Expand are passed on unchanged. The input context's token is
					// handed to Expand for cancellation.
					yield return i;
				}
			}
		}
	}
}
