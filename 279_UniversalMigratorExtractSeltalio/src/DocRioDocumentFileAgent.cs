/*
 * Extracts document files, and optionally their downloaded content, as document packets.
 * GetItemsAsync streams items from the document file query, and ConvertItemAsync checks two
 * independent switches for each item: one emits a File packet and the other a FileVersion packet,
 * both with the item's id and status. When content download is on, the downloaded file is first
 * passed to ConvertRelativeReferences. A regular packet is built from the item's fields and
 * metadata only when that yields no frames.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract;
using UniversalMigrator.Storage;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Abstractions;
using UniversalMigrator.Common.Abstractions.Models;
using UniversalMigrator.Common.Seltalio;
using UniversalMigrator.Common.Seltalio.Enumerations;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.Seltalio.Models;
using UniversalMigrator.Common.Extract;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Common.SalesForceBase.Agents;
using UniversalMigrator.Connectivity.DocRio;
using UniversalMigrator.Connectivity.DocRio.Json;
using Framework;
using Autofac;
using Autofac.Core;
using Autofac.Builder;
using Autofac.Util;
using Framework.Types;
using Framework.IO;
using Framework.Types.Extensions;
using UniversalMigrator.Connectivity.Seltalio;
using SalesForce = UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Extract.SalesForce.Agents;

namespace UniversalMigrator.Extract.Seltalio.Agents
{
	using Json = UniversalMigrator.Connectivity.Seltalio.Json;
	internal class DocRioDocumentFileAgent : Agent<Json.DocumentFileJson, Include_Any>
	{
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
		public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
		public required DocumentFileApiQuery Cache { protected get; init; }
		public required TableNameResolver TableNames { protected get; init; }
		
		protected override int? Maximum_Concurrent_Items()
		{
			// Caps how many items run in parallel at the Fragile level defined by
			// AgentConcurrency.
			return AgentConcurrency.Fragile;
		}
		
		protected override async IAsyncEnumerable<object> ConvertItemAsync(Json.DocumentFileJson Input, QueryExtractorInputContext InputContext, UniversalMigrator.Connectivity.Seltalio.ApiClient ApiClient)
		{
			var packet_id = Input.Id.AsString();
			// IsDeleted is nullable, and only an explicit true marks the packet Deleted, so false
			// and null both give Active.
			var status = Input.IsDeleted is true ? PacketStatus.Deleted : PacketStatus.Active;
			
			if (Include_DocumentFile.IsEnabled())
			{
				FilePath? file = default;
				var attempted_relative_ref = false;

				if (Include_DocumentContent.IsEnabled())
				{
					// The download happens inside each section, so with both sections enabled
					// DownloadAsync runs once per section.
					file ??= await DownloadAsync(Input);

					// Any frame from ConvertRelativeReferences sets the flag, which suppresses the
					// regular packet below. A null download or an empty result falls through to
					// that packet.
					if (file is not null) foreach (var frame in ConvertRelativeReferences(packet_id, status, file))
					{
						attempted_relative_ref = true;
						yield return frame;
					}
				}
				
				// Size is fixed at 0, and Hash is computed over this newly created DataStream
				// rather than over the downloaded file.
				if (!attempted_relative_ref) await using (var stream = new DataStream())
				{
					// The original file name is the local file's name when the download resolves
					// to one, and otherwise the item's Name. Metadata is the item's metadata
					// flattened against its runtime type and converted to pairs of a key and a
					// string array.
					var frame = new Frame<DocumentPacket>(
						new Frame<DocumentPacket>.ConstructionArguments()
						{
							Original = new()
							{
								Status = status,
								Id = packet_id,
								Reference_Code = string.Empty,
								Subject = Input.DisplayName,
								Extension = Input.FileExtension,
								Size = 0,
								Hash = stream.ComputeHash(),
								Original_File_Name = file.AsLocalFile()?.Name ?? Input.Name
							},
							Source = new()
							{
								Content = Serialize(Input),
								Full_File_Path = file,
								Secondary_Object_Type = "File",
								View_Url = GetViewUrl(Input)
							}
						}
					)
						.WithPrimitiveArray(x => x.Metadata, Convert<KeyValuePair<string, string[]>>(Input.GetMetadata().Flatten(Input.GetType())))
						.Create();
					yield return frame;
				}
			}
			
			// This section mirrors the File section but tags the packet as FileVersion, so one
			// item can yield two packets with the same id.
			if (Include_DocumentFileVersion_Latest.IsEnabled())
			{
				FilePath? file = default;
				var attempted_relative_ref = false;

				if (Include_DocumentContent.IsEnabled())
				{
					file ??= await DownloadAsync(Input);

					if (file is not null) foreach (var frame in ConvertRelativeReferences(packet_id, status, file))
					{
						attempted_relative_ref = true;
						yield return frame;
					}
				}
				
				if (!attempted_relative_ref) await using (var stream = new DataStream())
				{
					var frame = new Frame<DocumentPacket>(
						new Frame<DocumentPacket>.ConstructionArguments()
						{
							Original = new()
							{
								Status = status,
								Id = packet_id,
								Reference_Code = string.Empty,
								Subject = Input.DisplayName,
								Extension = Input.FileExtension,
								Size = 0,
								Hash = stream.ComputeHash(),
								Original_File_Name = file.AsLocalFile()?.Name ?? Input.Name
							},
							Source = new()
							{
								Content = Serialize(Input),
								Full_File_Path = file,
								Secondary_Object_Type = "FileVersion",
								View_Url = GetViewUrl(Input)
							}
						}
					)
						.WithPrimitiveArray(x => x.Metadata, Convert<KeyValuePair<string, string[]>>(Input.GetMetadata().Flatten(Input.GetType())))
						.Create();
					yield return frame;
				}
			}
		}
		
		protected override IAsyncEnumerable<Json.DocumentFileJson> GetItemsAsync(CancellationToken Token)
		{
			// The query object itself is returned as the item sequence, and the token is not
			// passed to it.
			return Cache;
		}
	}
}
