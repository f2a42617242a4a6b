/*
 * Turns cached precedent records into migration frames. Folders become folder packets and
 * documents become file packets. When version extraction is on, each selected version of a
 * document is downloaded to a local path and emitted as a version packet. Items come straight from
 * the injected cache, and folder paths are resolved through the cache's by-id lookup. Every folder
 * and file packet is parented to the standard-templates matter.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.VirtualRecords.Matter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class DocumentFileAgent_Precedent_Default : DocumentFileAgent_Precedent<PrecedentBase>
{
	public required PrecedentCache Cache { protected get; init; }
	public required Activate_DocumentFileAgent_Precedent_Default Activate { protected get; init; }

	protected override bool IsEnabled() => base.IsEnabled() && base.IsEnabledWithout(Activate);

	/// <summary>
	/// The null-forgiving lookup assumes the cache's by-id index is filled before any item is
	/// converted.
	/// </summary>
	protected override string GetFolderPath(PrecedentBase Input) => GetFolderPath(Input, Cache.ById!);

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(PrecedentBase Input, QueryExtractorInputContext InputContext)
	{
		// Without a default API client nothing is yielded at all, including folders that never
		// call the API.
		if (ApiClients.DefaultClient is { } ApiClient)
		{
			// This id names the folder or file packet and is also the prefix for each version id.
			var Id = Frame.AggregateId(MigrationDbContextTables.DocumentFolderPacket, Input.PrecedentId);
			var Folder = GetFolderPath(Input);

			var PacketStatus = AgentHelpers.GetPacketStatus(Input);
			var Source = Serialize(Input);

			if (IsFolder(Input))
			{
				if (FlagOptions.IsEnabled(Include_DocumentFolder))
				{
					yield return new Frame<DocumentFolderPacket>
					{
						Original =
						{
							Status = PacketStatus,
							Id = Id,
							Folder = { RelativePath = Folder },

							Parent = PolymorphicIds.From(StandardTemplates.Id, MigrationDbContextTables.MatterPacket),
						},
						Source = { Content = Source },
					}
					.Create();
				}
			}
			else if (IsDocument(Input))
			{
				if (FlagOptions.IsEnabled(Include_DocumentFile))
				{
					var OriginalFileName = Input.Name.Coalesce();
					var OriginalFileExtension = Input.Type.Coalesce();

					yield return new Frame<DocumentFilePacket>
					{
						Original =
						{
							Status = PacketStatus,
							Id = Id,
							DisplayOrder = Input.SortOrder,
							ReferenceCode = Input.Code.Coalesce(),
							Folder = { RelativePath = Folder },

							File = { Name = OriginalFileName, Extension = OriginalFileExtension },

							Parent = PolymorphicIds.From(StandardTemplates.Id, MigrationDbContextTables.MatterPacket),
						},
						Source = { Content = Source },
					}
					.Create();
				}

				if (Include_DocumentFileVersion.IsEnabled())
				{
					yield return null;

					var Values = await ApiClient.Precedent.GetAsync(Input.PrecedentId).DefaultAwait();

					// Indexes are attached before filtering, so a version keeps its position in
					// the full list. Each version is tested by whether its id matches the latest
					// version id.
					var DocumentVersions = (Values?.DocumentVersions?.DocumentVersion).EmptyIfNull().WithIndexes().Where(x => Include_DocumentFileVersion.Includes_Version(x.Item.DocumentVersionId == Values?.DocumentVersions?.LatestDocumentVersionId)).ToList();

					foreach (var (i, Item) in DocumentVersions)
					{
						var VersionId = Frame.AggregateId(Id, Item.DocumentVersionId);

						// The local path is built from the versions folder, then the folder
						// segments derived from the precedent id, then a name made from the
						// precedent id and the version index, dotted with the precedent type.
						var VersionFolder = Include_DocumentContent
							.JoinPath
							(
								[
									PrecedentStrings.VersionsFolder(),
									.. DocumentContentPacket.FolderizeId(Input.PrecedentId),
									new[] { Frame.AggregateId(new[] { Input.PrecedentId, $"{i}" }.WhereIsNotBlank()), Input.Type }.JoinDot()
								]
							);

						var FullPath = VersionFolder;

						Exception? Exception = default;

						DocumentFileComparer DocumentFileComparer = new()
						{
							FullPath = FullPath,
						};

						// A failed download is returned as an exception rather than thrown. Its
						// error frames are yielded first, and the version packet is still emitted
						// with its status taken from that exception.
						Exception = await DocumentFileComparer.AcquireAsync(() => ApiClient.PrecedentBlob.DownloadAsync(Item.DocumentVersionId, Item.Type)).DefaultAwait();

						foreach (var ExceptionFrame in Frame.FromExceptions(Exception, VersionId, MigrationDbContextTables.DocumentFileVersionPacket, null))
						{
							yield return ExceptionFrame;
						}

						yield return new Frame<DocumentFileVersionPacket>()
						{
							Original =
							{
								Id = VersionId,
								DisplayOrder = i,
								Content = { FromPath = FullPath },

								DocumentFile = { Id = Id },

								Created = { At = Item.Date },
							},
							Source = { Content = Serialize(Item) },
						}
						.Create()
						.WithStatus(Exception);
					}
				}
			}
		}
	}

	/// <summary>
	/// The cache itself is the enumerable source of items.
	/// </summary>
	protected override IAsyncEnumerable<PrecedentBase?>? GetItemsAsync(CancellationToken Token) => Cache;
}
