using Framework.Input;
using System.IO;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Extract.CasePeer.Presets;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Frames;

namespace UniversalMigrator.Extract.CasePeer.Agents
{
	internal class CasePhotoAgent : Agent<CasePhotoJson, Include_Any>
	{
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }

		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

		public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

		public required UniversalMigrator.Common.CasePeer.Agents.CasePhotoApiQuery Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(CasePhotoJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
		{
			// Only photos attached to a matter become files; photos attached to anything else
			// yield nothing.
			if (Include_DocumentFile.IsEnabled(requiresNames: true) && string.Equals(Input.Relationships?.Attached_To?.Data?.Type, "Matter", StringComparison.OrdinalIgnoreCase))
			{
				string id = Input.Id;
				// Safe to force through nulls here because the matter type check above already
				// read this chain as non-null.
				string attachedToId = Input.Relationships!.Attached_To!.Data!.Id;
				// GetFileName strips any directory part from the supplied name; a missing name
				// becomes empty and falls through to the generated one.
				string fileName = Path.GetFileName(Input.Attributes?.Original_File_Name ?? string.Empty);
				if (string.IsNullOrWhiteSpace(fileName))
				{
					fileName = $"verified-casefile-photo-{id}";
				}

				// Falls back to image/jpeg when no extension value is given.
				string mimeType = Input.Attributes?.Extension ?? "image/jpeg";
				bool mayConvert = Include_DocumentFile.IsSupportedFormat(mimeType, fileName);

				Frame<DocumentFilePacket> file = new Frame<DocumentFilePacket>
				{
					Original =
					{
						Id = id,
						Title = Path.GetFileNameWithoutExtension(fileName),
						FileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName),
						FileExtension = Path.GetExtension(fileName),
						MimeType = mimeType,
						Parent = PolymorphicIds.From(attachedToId, MigrationDbContextTables.MatterPacket),
					},
					Source =
					{
						View_Url = GetViewUrl(Input),
					},
				}.WithMeta(Input);
				yield return file;

				if (Include_DocumentFileVersion_Latest.IsEnabled())
				{
					Frame<DocumentFileVersionPacket> version = new Frame<DocumentFileVersionPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(id, DocumentFileVersionPacketVersion.Latest),
							PrimaryIndex = 1,
							Mode = DocumentFileVersionPacketMode.Original,
							Parent = PolymorphicIds.From(id, MigrationDbContextTables.DocumentFilePacket),
						}
					}.Create();
					yield return version;

					// Content needs a format that may be converted, content enabled, and a
					// non-blank API root to download from.
					if (mayConvert && Include_DocumentContent.IsEnabled() && !string.IsNullOrWhiteSpace(AgentContext.ApiClient.Root))
					{
						Frame<DocumentContentPacket> content = new Frame<DocumentContentPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(id, version.PrimaryValue),
								Type = DocumentContentPacketType.Localized,
								CachePath = await AgentContext.ApiClient.CasePhotoBlob.DownloadAsync(Input).Map(x => x.FullPath),
								Language = TranslationCode.English,
								AutoDetectedLanguage = TranslationCode.English,
								Parent = PolymorphicIds.From(id, version.PrimaryValue, MigrationDbContextTables.DocumentFileVersionPacket),
							}
						}.Create();
						yield return content;
					}
				}
			}
		}

		protected override IAsyncEnumerable<CasePhotoJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
