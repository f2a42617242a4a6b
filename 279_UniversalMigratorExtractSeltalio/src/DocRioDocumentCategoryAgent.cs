/*
 * Turns cached picklist entries into document category packets. GetItemsAsync supplies every value
 * held in the category picklist cache, and the agent base hands each entry to ConvertItemAsync,
 * which yields at most one frame per entry. That frame uses the entry's value as both id and
 * reference code and its label as subject, and keeps the serialized entry and a view URL as source
 * data.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract;
using UniversalMigrator.Storage;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Abstractions;
using UniversalMigrator.Common.Seltalio;
using UniversalMigrator.Common.Seltalio.Models;
using UniversalMigrator.Common.Seltalio.Enumerations;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.DocRio;
using Framework;
using Autofac;
using Autofac.Core;
using Autofac.Builder;
using Autofac.Util;
using Framework.Types;
using Framework.Types.Extensions;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Models;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Extract.SalesForceBase;
using SalesForce = UniversalMigrator.Connectivity.SalesForceBase;
using Json = UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Extract.Seltalio.Agents
{
	internal class DocRioDocumentCategoryAgent : Agent<PicklistItemJson, Include_Any>
	{
		public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
		public required DocumentCategoryPicklistCache Cache { protected get; init; }
		
		protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistItemJson Input, QueryExtractorInputContext InputContext, UniversalMigrator.Connectivity.Seltalio.ApiClient ApiClient)
		{
			// An entry with no Value falls back to the empty Guid's string form, so all such
			// entries share one packet id.
			var packet_id = Input.Value ?? Guid.Empty.AsString();
			var status = GetPacketStatus(Input);
			
			// With the category include disabled the iterator yields nothing and the entry
			// produces no output.
			if (Include_DocumentCategory.IsEnabled())
			{
				var frame = new Frame<DocumentCategoryPacket>()
				{
					Original =
					{
						Status = status,
						Id = packet_id,
						ReferenceCode = Input.Value.Coalesce(),
						Subject = Input.Label.Coalesce()
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input)
					}
				}
					.Create();

				yield return frame;
			}
		}
		
		protected override IAsyncEnumerable<PicklistItemJson> GetItemsAsync(CancellationToken Token)
		{
			// The token is not consulted; items come from the cache instead of a live query.
			return Cache.Values.ToAsyncEnumerable();
		}
	}
}
