/*
 * Turns each cached invoice row into document packets. For each related contact or matter packet
 * with a non-blank id, it can emit a document file packet under that parent and a file version
 * packet whose PDF content is downloaded through the default API client. Both packets for one
 * parent share an id built from the invoice id, the table and the parent id, which ties the
 * version to its file. Any download exceptions are emitted as error frames before the version
 * packet. If there is no default API client, the invoice yields nothing.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.EBillity;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EBillity.Agents
{
	internal class InvoiceDocumentFileAgent
		: Agent<InvoiceCsv, Include_Any>
	{
		required public Include_DocumentFile Include_DocumentFile { protected get; init; }
		required public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
		required public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
		required public InvoiceCsvQuery Cache { protected get; init; }
		protected sealed override IAsyncEnumerable<object> ConvertItemAsync( InvoiceCsv Input, QueryExtractorInputContext InputContext )
		{
			// Starting from an empty sequence means a missing default client produces no output
			// instead of failing.
			var iterator = AsyncEnumerable.Empty<object>();

			var ApiClient = ApiClients.DefaultClient;

			if ( ApiClient is not null )
			{
				iterator = ConvertItemAsync(
					Input,
					InputContext,
					ApiClient
				);
			}

			return iterator;
		}
		protected async IAsyncEnumerable<object> ConvertItemAsync( InvoiceCsv Input, QueryExtractorInputContext InputContext, ApiClient ApiClient )
		{
			var Id = Frame.AggregateId(
				nameof( UniversalMigrator.Storage.MigrationDbContextTables.Invoice )	,
				$"{Input.Invoice_Id}" 
			);

			// Zero client or project ids pass through ZeroIsNull, and any resulting blank id is
			// filtered out, so no packets are created for that parent.
			var Related
				= new[]
				{
					( Table: UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket	, Id: GetClientId(Input.Client_Id.ZeroIsNull())		),
					( Table: UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket	, Id: $"{Input.Project_Id.ZeroIsNull()}"			),
				}
				.Where( x => x.Id.IsNotBlank() )
				.ToList();

			foreach ( var Item in Related )
			{
				var Table	= Item.Table;
				var ItemId	= Item.Id;
				// Adding the table and the parent id keeps the ids apart when one invoice is
				// linked to both a contact and a matter.
				var PacketId = Frame.AggregateId( Id, Table, ItemId );

				if ( Include_DocumentFile.IsEnabled())
				{
					var Name	= "Invoice #";
					var Extension = $"pdf";

					/*
						Assign relationship from Invoice to Other Packet
					 */
					var Packet = new Frame<UniversalMigrator.Storage.DocumentFilePacket>();

					Packet.Original.Id					= PacketId;

					Packet.Original.ReferenceCode		= Input.InvoiceNo.Coalesce();

					Packet.Original.Folder.RelativePath = FolderNames.InvoicesFolder();
					Packet.Original.File.Name			= $"{Name}{Input.InvoiceNo}";
					Packet.Original.File.Extension		= $"{Extension}";

					Packet.Original.Parent			= PolymorphicIds.From(ItemId, Table);

					Packet.Original.Created.At			= Input.InsertedDate;
					Packet.Original.Updated.At			= Input.UpdatedDate;
					Packet.Source.Content	= Serialize(Input);

					yield return Packet.Create();
				}
				if ( Include_DocumentFileVersion_Latest.IsEnabled() )
				{
					// The path depends only on the invoice id, so every related parent of the same
					// invoice points at the same cached PDF path.
					var FullPath
						= Include_DocumentContent_CachePath.JoinPath(
						[
							nameof( UniversalMigrator.Storage.MigrationDbContextTables.Invoice ),
							.. DocumentContentPacket.FolderizeId( Input.Invoice_Id ),
							$@"{Input.Invoice_Id}.pdf"
						]);

					var Comparer = new DocumentFileComparer
					{
						FullPath		= FullPath,
						Created_At		= Input.InsertedDate,
						Updated_At		= Input.UpdatedDate,
					};

					var Result =
						await
						Comparer
							.AcquireAsync
							(
								() => ApiClient
									.Reports
									.DownloadInvoiceAsync( Input.Invoice_Id )
							)
							.DefaultAwait();

					// Exceptions carried by the acquire result become error frames against the
					// version packet id.
					var Errors
						= Frame
							.FromExceptions
							(
								Result
								,
								PacketId
								,
								UniversalMigrator.Storage.MigrationDbContextTables.DocumentFileVersionPacket
							)
							;

					foreach ( var Error in Errors )
					{
						yield return Error;
					}

					// The version packet is built even after errors are yielded; WithStatus takes
					// its status from the same result.
					var VersionPacket = new Frame<UniversalMigrator.Storage.DocumentFileVersionPacket>();

					VersionPacket.Original.Id					= PacketId;

					VersionPacket.Original.Content.FromPath	= FullPath;

					// The version's document file id equals its own id, which is the id given to
					// the file packet above for this parent.
					VersionPacket.Original.DocumentFile.Id		= PacketId;
					
					VersionPacket.Original.Created.At			= Input.InsertedDate;
					VersionPacket.Original.Updated.At			= Input.UpdatedDate;

					var Version
						=
						VersionPacket
							.Create()
							.WithStatus( Result )
							;

					yield return Version;
				}
			}
		}
		protected sealed override IAsyncEnumerable<InvoiceCsv>? GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
