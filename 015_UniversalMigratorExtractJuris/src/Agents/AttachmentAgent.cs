/*
 * Turns one legacy attachment into a document file packet and, when that packet exists and its own
 * flag is on, a latest-version packet that points back to it. Both packets take the same aggregate
 * id built from the attachment id, and each is yielded only when its Frame.Create result is not
 * default.
 */
namespace UniversalMigrator.Extract.Juris.Agents;

using Legacy = UniversalMigrator.Extract.Juris.Legacy;

internal class AttachmentAgent : Agent<Legacy.Attachment, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Attachment Input, QueryExtractorInputContext InputContext)
	{
		{
			var content = Optional.Create(Input.Content);
			// The cache path is looked up only when its flag is on; otherwise path stays default
			// and the version packet gets no source path.
			var path = FlagOptions.IsEnabled(this.Include_DocumentContent_CachePath) ? content.Select(x => x.FullPath) : default;

			{
				var valuesToCompressFrom = new[] { $"{Input.Id}" };
				var filename = Frame.AggregateStem(valuesToCompressFrom);
				// The packet receives these compression methods in this order, from Lzma down to
				// None.
				var compressionMethods = new[] { DocumentFileVersionPacketCompression.Lzma, DocumentFileVersionPacketCompression.Best, DocumentFileVersionPacketCompression.Fastest, DocumentFileVersionPacketCompression.None };

				var documentFile = Frame.Create<DocumentFilePacket>
				(
					this.Include_DocumentFile.IsEnabled(),
					id => id.Id = Frame.AggregateId(valuesToCompressFrom.AssumeNotNull()),
					x => x.File.Name = filename
				);

				if (documentFile != default)
					yield return documentFile;

				// The version takes its DocumentFile.Id from the file packet, so it is requested
				// only when that packet was created; with the file flag off, no version is made
				// either.
				var documentFileVersion = Frame.Create<DocumentFileVersionPacket>
				(
					this.Include_DocumentFileVersion_Latest.IsEnabled() && documentFile != null,
					packet => packet.Id = Frame.AggregateId(valuesToCompressFrom.AssumeNotNull()),
					packet => packet.DocumentFile.Id = documentFile.AssumeNotNull().Id,
					packet => packet.Meta.ContentSize = content.Select(x => x.Size).GetValueOrDefault(),
					packet => packet.CompressionMethods = compressionMethods,
					packet => packet.Content.FromPath = path ?? default
				);

				if (documentFileVersion != default)
					yield return documentFileVersion;
			}
		}
	}
}
