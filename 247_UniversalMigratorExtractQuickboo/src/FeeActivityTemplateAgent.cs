/*
 * Turns an ItemJson record into at most one fee activity template packet. Its fields come from the
 * item, and the serialized item and a view URL go with it. Nothing is yielded while that include
 * is disabled.
 */
using System.Collections.Generic;
using System.IO;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.Quickbooks;
using UniversalMigrator.Extract.Quickbooks.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Quickbooks.Agents
{
	internal class FeeActivityTemplateAgent : Agent<ItemJson, Include_Any>
	{
		public required Include_FeeActivityTemplate Include_FeeActivityTemplate { protected get; init; }

		/// <summary>
		/// As an async iterator, this yields zero or one packet for each input.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(ItemJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		{
			// A null Id becomes an empty string, so the packet Id is never null.
			string InputId = Input.Id ?? string.Empty;
			// FeeActivityTemplate
			if (Include_FeeActivityTemplate.IsEnabled())
			{
				Frame<FeeActivityTemplatePacket> FeeActivityTemplate = new();
				FeeActivityTemplate.Original.Id = InputId;
				FeeActivityTemplate.Original.ReferenceCode = Input.Sku ?? string.Empty;
				FeeActivityTemplate.Original.Subject = Input.Name ?? string.Empty;
				FeeActivityTemplate.Original.Description = Input.Description ?? string.Empty;
				// A missing unit price becomes 0 through GetValueOrDefault.
				FeeActivityTemplate.Original.Total.Override = Input.UnitPrice.GetValueOrDefault();
				// Source carries the whole input serialized, so fields not mapped above are kept.
				FeeActivityTemplate.Source.Content = Serialize(Input);
				FeeActivityTemplate.Source.View_Url = GetViewUrl(Input);
				yield return FeeActivityTemplate.Create();
			}
		}
	}
}
