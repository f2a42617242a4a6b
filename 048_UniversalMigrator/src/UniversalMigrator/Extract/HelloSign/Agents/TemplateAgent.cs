/*
 * Turns each template read from the Cache query into migration packets for two download formats,
 * Zip and Pdf. For each format it builds one id from the template id and the extension, and it can
 * yield a document file packet. When latest versions are enabled, it downloads the file to a cache
 * path through the limiter. It then yields any error packets, followed by a version packet that
 * carries the download outcome. Without a default API client, nothing is yielded for the template.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HelloSign;
using UniversalMigrator.Connectivity.HelloSign;
using UniversalMigrator.Storage;
using Strings;
using static System.Linq.AsyncEnumerable;
using static UniversalMigrator.Connectivity.HelloSign.DownloadFormat;
using static UniversalMigrator.Storage.FrameExtensions;
using static UniversalMigrator.Storage.MigrationDbContextTables;
using static UniversalMigrator.Storage.PacketExtensions;

namespace UniversalMigrator.Extract.HelloSign.Agents;

internal class TemplateAgent : Agent<TemplateJson, Include_Any>
{
	#region Include_DocumentFile

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	#endregion

	#region Include_DocumentFileVersion_Latest

	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

	#endregion

	#region Include_DocumentContent_CachePath

	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	#endregion

	#region Cache

	public required TemplateApiQuery Cache { protected get; init; }

	#endregion

	#region Limiter

	public required DownloadAgentLimiter Limiter { protected get; init; }

	#endregion

	#region ConvertItemAsync()

	/// <summary>
	/// Without ApiClients.DefaultClient the template yields no packets at all, not even the
	/// document file packets that need no download.
	/// </summary>
	protected override IAsyncEnumerable<object> ConvertItemAsync(TemplateJson Input, QueryExtractorInputContext InputContext) => ApiClients.DefaultClient is { } ApiClient ? ConvertItemAsync(Input, InputContext, ApiClient) : Empty<object>();
	protected async IAsyncEnumerable<object> ConvertItemAsync(TemplateJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		//Obtain packets.
		var RootId = GetId(Input);
		var DocumentFilePacket = MigrationDbContextTables.DocumentFilePacket;
		var LastUpdate = Input.Updated_At;

		//Each format.
		foreach (var (Name, Type, Extension) in new[]
		{
			(Input.Title ?? StringTable.GetCachedString21(), Zip, StringTable.GetCachedString23()),
			(Input.Title ?? StringTable.GetCachedString21(), Pdf, StringTable.GetCachedString24()),
		})
		{
			//Id.
			var Id = Frame.AggregateId(RootId, Extension);

			//Document file.
			if (FlagOptions.IsEnabled(Include_DocumentFile, false))
			{
				var Frame = new Frame<DocumentFilePacket>();

				// Id combines the root id with the extension, so the Zip and Pdf entries of one
				// template get different ids. The version packet below reuses the same id.
				Frame.Original.Id = Id;
				Frame.Original.File.Name = Name;
				Frame.Original.File.Extension = Extension;
				Frame.Original.Updated.At = LastUpdate;

				yield return Frame.Create();
			}

			//Content.
			if (FlagOptions.IsEnabled(Include_DocumentFileVersion_Latest, false))
			{
				//File path.
				var FilePath = Include_DocumentContent_CachePath.JoinPath([StringTable.GetCachedString27(), ..DocumentContentPacket.FolderizeId(Input.Template_Id), $"{Input.Template_Id}{StringTable.GetCachedString26()}{Extension}"]);

				//Attempt download.
				var Comparer = new DocumentFileComparer
				{
					FullPath = FilePath,
					Updated_At = LastUpdate,
				};
				// The download runs inside Limiter.InvokeAsync, so template downloads wait for the
				// limiter's permits, and the call is given CancellationToken.None. The comparer's
				// result is used as a value, not thrown: it feeds both the error packets and the
				// version packet's status.
				var DownloadException = await Comparer.AcquireAsync(() => Limiter.InvokeAsync(() => ApiClient.Templates.DownloadAsync(RootId, Type, CancellationToken.None)));

				//State.
				foreach (
					var ErrorPacket in Frame.FromExceptions(DownloadException, Id, MigrationDbContextTables.DocumentFileVersionPacket)
				)
				{
					yield return ErrorPacket;
				}

				//Packets should still be created despite failure. Persistence step will clear references to nonexistent content.
				{
					var Frame = new Frame<DocumentFileVersionPacket>();

					Frame.Original.Id = Id;
					Frame.Original.Content.FromPath = FilePath;
					// Links the version to the document file with the same id, even when
					// Include_DocumentFile is off and that packet was not yielded here.
					Frame.Original.DocumentFile.Id = Id;
					Frame.Original.Updated.At = LastUpdate;

					yield return Frame.Create().WithStatus(DownloadException);
				}
			}
		}
	}

	#endregion

	#region GetItemsAsync()

	/// <summary>
	/// Items come straight from the Cache query, and Token is not passed to it here.
	/// </summary>
	protected override IAsyncEnumerable<TemplateJson> GetItemsAsync(CancellationToken Token) => Cache;

	#endregion
}
