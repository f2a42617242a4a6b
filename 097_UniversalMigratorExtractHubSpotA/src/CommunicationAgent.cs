/*
 * Turns cached generic communication records into communication packets, emitted only when the
 * communication include option is enabled. Each packet holds just the converted Id, creation and
 * update times and users, and the serialized source record.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents
{
	internal class CommunicationAgent : Agent<CommunicationJson, Include_Any>
	{
		public required Include_Communication Include_Communication
		{ protected get; init; }

		public required CommunicationDataCache Cache
		{ protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			CommunicationJson Input, QueryExtractorInputContext InputContext)
		{
			var Id = GetCommunicationId(Input.Id);

			if (Include_Communication.IsEnabled(false))
			{
				var Item = new Frame<CommunicationPacket>();
				Item.Original.Id = Id;
				Item.Original.Created.At = Input.CreatedAt;
				Item.Original.Created.By = GetCreatedBy(Input).FromUser();
				Item.Original.Updated.At = Input.UpdatedAt;
				Item.Original.Updated.By = GetUpdatedBy(Input).FromUser();
				Item.Source.Content = Serialize(Input);
				// Unlike the call path, no kind, subject or body is set here, and Create is used
				// rather than CreateIfValid.
				var Result = Item.Create();
				yield return Result;
			}
		}

		/// <summary>
		/// The cache is returned directly as the item stream; the cancellation token is not
		/// forwarded to it.
		/// </summary>
		protected override IAsyncEnumerable<CommunicationJson> GetItemsAsync(CancellationToken Token)
			=> Cache;
	}
}
