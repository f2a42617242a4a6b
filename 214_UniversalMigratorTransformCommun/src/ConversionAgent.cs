/*
 * Turns migrated communication packets into email document files. GetItemsAsync finds the
 * communication conversions that appear in conversion relations, loads them in batches and yields
 * one frame per packet. For each frame, ConvertItemAsync makes one file per enabled output format
 * (EML or MSG). CreateFileAsync fills a MessageBuilder with the message fields, attachments and
 * participants, then writes it to a temporary file. ConvertItemAsync then yields any error frames,
 * followed by a document file, its latest version and a communication link, each behind its own
 * include flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Framework.Parser.CSharp3;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Helpers;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Transform.Communication_To_DocumentFile;

internal class ConversionAgent :
	Agent<Frame<CommunicationPacket>, Include_Any>
{
	public required Include_OutputFormat_Eml Include_OutputFormat_Eml { protected get; init; }
	public required Include_OutputFormat_Msg Include_OutputFormat_Msg { protected get; init; }

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	/// <summary>
	/// These lookup maps are used only by CreateFileAsync, which passes them to the builder to
	/// resolve attachments and participants.
	/// </summary>
	public required Map_Id_To_Final<ContactPacket>          Contacts         { protected get; init; }
	public required Map_Id_To_Final<UserPacket>             Users            { protected get; init; }
	public required Map_Id_To_PolymorphicParentId<EmailAddressPacket, ContactPacket> EmailAddressIds  { protected get; init; }
	public required Map_Id_To_Final<EmailAddressPacket>     EmailAddressValues { protected get; init; }
	public required Map_Id_To_Row<DocumentFilePacket>       DocumentFileRows { protected get; init; }
	public required Map_Id_To_Row<DocumentFileVersionPacket> DocumentFileVersionRows { protected get; init; }
	public required Map_Id_To_DocumentFileId<DocumentFileVersionPacket> Map_Id_To_DocumentFileId { protected get; init; }
	public required Map_CommunicationId_To_MatterId         CommunicationRelatedMatters { protected get; init; }

	/// <summary>
	/// The caller must supply a fresh builder. The message fields are set before the attachments
	/// and participants are added, and the file is written only after the builder is fully
	/// populated.
	/// </summary>
	private async Task<TemporaryFile> CreateFileAsync(Frame<CommunicationPacket> Input, MessageBuilder Builder)
	{
		Builder.Set_Date(Input.Final.Date_Computed());
		Builder.Set_MessageId(Input.Final.ConversationItemId);
		Builder.Set_Subject(Input.Final.Subject);
		Builder.Set_Body_Text(Input.Final.Body.Text);
		Builder.Set_Body_Html(Input.Final.Body.Html);

		// Attachments are found through the communication id, using the document file rows and the
		// map from version id to document file id.
		Builder.Attachments_Add(Input.Id, ContextFactory, DocumentFileRows, Map_Id_To_DocumentFileId);

		Builder.Participants_Add(Input.Id, ContextFactory, Contacts, EmailAddressIds, EmailAddressValues, Users);

		var ret = TemporaryFile.Create();
		await Builder.WriteToAsync(ret.FullPath);
		return ret;
	}

	protected override async IAsyncEnumerable<Frame<CommunicationPacket>> GetItemsAsync(CancellationToken Token)
	{
		// One context serves the relation query and every batch query.
		var context = this.ContextFactory();

		// Distinct keeps a conversion with several relations from being loaded and yielded more
		// than once.
		var relatedConversionIds = await
			context.Migration_Transformation_ConversionRelation_Tos
				.Where(W => W.PacketType == MigrationDbContextTables.CommunicationPacket)
				.Select(S => S.ConversionFromId)
				.Distinct()
				.ToListAsync();

		// Batches of 1,000 keep the Contains list in each query bounded.
		foreach (var batch in relatedConversionIds.Batch(1_000))
		{
			foreach (var Row in await
				context.Migration_Transformation_Conversions
					.Where(W => batch.Contains(W.Id))
					.Select(S => new
					{
						S.Id,
						Packet = S.Packet_CommunicationPacket,
					})
					.ToListAsync())
			{
				// Each stored packet goes through Convert before Create wraps it as the frame that
				// is yielded.
				var item = Row.Packet
					.Select(Convert)
					.Create();

				yield return item;
			}
		}
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame<CommunicationPacket> Input, QueryExtractorInputContext InputContext)
	{
		// If neither format flag is enabled, this list stays empty and the input yields nothing.
		List<MessageBuilder> OutputFormats = [];

		if (Include_OutputFormat_Eml.IsEnabled(false))
		{
			OutputFormats.Add(new MessageBuilder_Eml());
		}

		if (Include_OutputFormat_Msg.IsEnabled(false))
		{
			OutputFormats.Add(new MessageBuilder_Msg());
		}

		foreach (var Builder in OutputFormats)
		{
			// Only the EML and MSG builders are ever added, so the PST branch is not reached by
			// the code shown.
			var ext = Builder is MessageBuilder_Eml
				? "EML"
				: Builder is MessageBuilder_Msg
					? "MSG"
					: "PST";

			var DocumentFileExtension = ext;

			// The extension is part of the id, so the EML and MSG outputs of one communication get
			// different ids. The document file, the version and the link of one format all share
			// that id.
			var id = Frame.AggregateId(
				Input.Id,
				"Communication_To_DocumentFile",
				DocumentFileExtension);

			// Fall back to the message date for document timestamps.
			DateTimeOffset? commDate       = Input.Final.Date_Computed();
			DateTimeOffset? documentCreated = Input.Final.Created_At_Computed() ?? commDate;
			DateTimeOffset? documentUpdated = Input.Final.Updated_At_Computed() ?? commDate;

			// The name is the sortable message date, then an underscore, then the computed
			// subject.
			var Name = $"{commDate.Format().AsSortableStandard()}_{Input.Final.Subject_Computed()}";

			// The path is the upper-cased extension, then the folder segments from the
			// communication id, then a file named RECORDID_EML or RECORDID_MSG.
			var DocumentFileFullPath = this.Include_DocumentContent_CachePath.JoinPath([
				DocumentFileExtension.ToUpperInvariant(),
				..DocumentContentPacket.FolderizeId(Input.Id),
				$"RECORDID_{DocumentFileExtension}"
				]);

			var ComparisonHelper =
				new DocumentFileComparer
				{
					FullPath = DocumentFileFullPath,

					Created_At = documentCreated,
					Updated_At = documentUpdated,
				};

			// A failure is returned rather than thrown, so the frames below are still produced and
			// carry it through WithStatus.
			Exception? Exception = await ComparisonHelper
				.AcquireAsync(async () => await CreateFileAsync(Input, Builder));

			// Error frames are tagged with the document file version table even when the failure
			// came from building the message.
			foreach (var ErrorFrame in Frame.FromExceptions(Exception, id, MigrationDbContextTables.DocumentFileVersionPacket))
			{
				yield return ErrorFrame;
			}

			// The creation and update stamps come straight from the raw Created and Updated
			// fields, not from the computed dates given to the comparer.
			if (Include_DocumentFile.IsEnabled(false))
			{
				yield return
					new Frame<DocumentFilePacket>
					{
						Original =
						{
							Id = id,
							Parent = PolymorphicIds.From(Input.Id, MigrationDbContextTables.CommunicationPacket),
							Folder =
							{
								RelativePath = FolderNames.SynthesizedEmailsFolder(),
							},
							File =
							{
								Name = Name,
								Extension = DocumentFileExtension,
							},

							Created =
							{
								At = Input.Final.Created.At,
								By =
								{
									Id   = Input.Final.Created.By.Id,
									Type = Input.Final.Created.By.Type,
								},
							},
							Updated =
							{
								At = Input.Final.Updated.At,
								By =
								{
									Id   = Input.Final.Updated.By.Id,
									Type = Input.Final.Updated.By.Type,
								},
							},
						},
					}
					.Create()
					.WithStatus(Exception);
			}

			if (Include_DocumentFileVersion_Latest.IsEnabled(false))
			{
				// The content points at the cache path filled above, and DocumentFile.Id ties this
				// version to the document file frame with the same id.
				yield return
					new Frame<DocumentFileVersionPacket>
					{
						Original =
						{
							Id = id,
							Status = Input.Final.Status,
							Content =
							{
								FromPath = DocumentFileFullPath,
							},
							DocumentFile =
							{
								Id = id,
							},

							Created =
							{
								At = Input.Final.Created.At,
								By =
								{
									Id   = Input.Final.Created.By.Id,
									Type = Input.Final.Created.By.Type,
								},
							},
							Updated =
							{
								At = Input.Final.Updated.At,
								By =
								{
									Id   = Input.Final.Updated.By.Id,
									Type = Input.Final.Updated.By.Type,
								},
							},
						},
					}
					.Create()
					.WithStatus(Exception);
			}

			if (Include_CommunicationRelatedDocumentFile.IsEnabled(false))
			{
				// This link frame gets no WithStatus, so a file creation failure is not attached
				// to it.
				yield return
					new Frame<CommunicationRelatedDocumentFilePacket>
					{
						Original =
						{
							Id = id,
							Communication =
							{
								Id = Input.Id,
								Kind = CommunicationRelatedDocumentFilePacketKind.Email,
							},
							DocumentFile =
							{
								Id = id,
								Kind = CommunicationRelatedDocumentFilePacketKind.Email,
							},
						},
					}
					.Create();
			}
		}
	}
}
