/*
 * Turns cached content version records into document-file-version frames, each backed by a local
 * copy of the version's file. GetItemsAsync supplies the records from the injected Cache query,
 * and ConvertItemAsync handles one record at a time with the supplied ApiClient. Records are
 * skipped entirely when the version inclusion settings reject them. For the rest, the file is
 * acquired into a cache path built from the document and version ids. Any frames built from the
 * acquire result are yielded first, and the packet frame is still yielded after them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Strings = Abstract_Rsx.Strings;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents
{
	/// <summary>
	/// Reads ContentVersion items from cache and converts each into a
	/// <see cref="Frame{DocumentFileVersionPacket}"/>, downloading the version's
	/// file into the document content cache through the ContentVersion endpoint.
	/// </summary>
	internal class ContentVersionAgent : Agent<ContentVersionJson, Include_Any>
	{
		public required Include_DocumentFileVersion    Include_DocumentFileVersion    { protected get; init; }
		public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
		public required ContentVersionApiQuery         Cache                          { protected get; init; }

		protected override async IAsyncEnumerable<Object> ConvertItemAsync
			(ContentVersionJson               Input
			,QueryExtractorInputContext       InputContext
			,ApiClient                        ApiClient)
		{
			// A null Id becomes empty, and this value is used both as the packet Id and as the id
			// attached to acquire error frames.
			String Id_File = Input.Id         ?? Strings.Empty;

			// Both checks must pass. The version check is given IsLatest, so the setting decides
			// whether latest or older versions are kept. A rejected record triggers no download.
			if (!Include_DocumentFileVersion.Includes_Version(Input.IsLatest) || !Include_DocumentFileVersion.IsEnabled())
				yield break; // do not yield -- exclude documents not in versions

			// For example, version "V1" with extension "pdf" under a document gives a last segment
			// built from the document id and "V1.pdf". The folder segments come from FolderizeId
			// of the same document id.
			String Key = Include_DocumentContent_CachePath.JoinPath(
				[Strings.Default
				,..DocumentContentPacket.FolderizeId(Input.ContentDocumentId)
				,Frame.AggregateId
					(Input.ContentDocumentId
					,Input.Id + Strings.Period + Input.FileExtension
					)
				]);

			// Dates and size travel with the path, and the download is passed as a delegate, so
			// AcquireAsync decides whether to call it.
			var LazyFile = new DocumentFileComparer
				{
				  FullPath      = Key
				, Created_At    = Input.CreatedDate
				, Updated_At    = Input.ContentModifiedDate
				, Size          = Input.ContentSize
				};

			// Errors are tagged with the version id and the version packet table so they can be
			// traced to this record.
			foreach (var Error in Frame
				.FromExceptions
					(await LazyFile.AcquireAsync
						(() => ApiClient.ContentVersion.DownloadAsync(Input.Id!, default))
						.DefaultAwait()
					,Id_File
					,MigrationDbContextTables.DocumentFileVersionPacket
					))
					yield return Error;

			PacketStatus Status = GetPacketStatus(Input);

			// Content.FromPath reuses Key, so the packet points at the same cached file the
			// acquire step targeted.
			yield return new Frame<DocumentFileVersionPacket>
					{
						Original =
						{
							Status          = Status,

							Id              = Id_File,
							DisplayOrder    = Input.VersionNumber.Parse().AsLong().TryGetValue(),
							ReferenceCode   = Input.VersionNumber ?? Strings.Empty,
							Content         =
							{
								FromPath    = Key,
							},

							File            =
							{
								Name        = Input.Title          ?? Strings.Empty,
								Extension   = Input.FileExtension  ?? Strings.Empty,
							},

							DocumentFile    =
							{
								Id          = Input.ContentDocumentId ?? Strings.Empty,
							},

							Meta            =
							{
								ContentSize = Input.ContentSize,
							}
						},


						Source =
						{
							Content  = Serialize(Input),
							View_Url = GetViewUrl(Input),
						}
					}
					.WithMeta(Input)
					.Create();
		}

		/// <summary>
		/// The cancellation token is not forwarded; enumeration comes straight from Cache.
		/// </summary>
		protected override IAsyncEnumerable<ContentVersionJson> GetItemsAsync
				(CancellationToken Token)
			=> Cache;
	} // class ContentVersionAgent
} // namespace UniversalMigrator.Extract.Advologix.Agents
