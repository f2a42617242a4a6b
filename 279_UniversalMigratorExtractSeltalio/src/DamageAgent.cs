/*
 * Turns each damage record from the injected query into an archived damage packet, but only when
 * the damage include flag is enabled. The record's fields are copied onto the packet, and it is
 * linked to its matter as the parent. The serialized source record and its view URL are kept
 * alongside, and the finished frame is yielded.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json.Id;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class DamageAgent : Agent<DamageJson, Include_Any>
{
	public required Include_Damage Include_Damage { protected get; init; }

	public required DamageApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DamageJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// A missing Id becomes an empty string, so the packet Id is never null.
		var _packetid = Input.Id ?? string.Empty;

		// When the flag is off, the iterator ends without yielding, so the record produces no
		// output.
		if (FlagOptions.IsEnabled(Include_Damage))
		{
			var _status = GetPacketStatus(Input);
			
			// Parent is tagged with the matter packet table even when the matter reference is
			// missing, in which case the id is an empty string.
			var _archive = new Frame<DamagePacket>
			{
				Original = new DamagePacket
				{
					Status = _status,
					Id = _packetid,
					Kind = Input.seltalio_pm__Type__c.Coalesce(),
					ReferenceCode = Input.seltalio_pm__Invoice__c.Coalesce(),
					Subject = Input.Name.Coalesce(),
					Description = Input.seltalio_pm__Comments__c.Coalesce(),
					Total = { Override = Input.seltalio_pm__Amount_Billed__c},
					Parent = PolymorphicIds.From( Input.seltalio_pm__Matter__c ?? string.Empty, MigrationDbContextTables.MatterPacket )
				},
				Source =
				{
					Content = Serialize(Input), 
					View_Url = GetViewUrl(Input)
				}
			}.WithMeta(Input).Create();

			yield return _archive;
		}
	}

	/// <summary>
	/// Items stream straight from the injected query, and the token is not passed on.
	/// </summary>
	protected override IAsyncEnumerable<DamageJson> GetItemsAsync(CancellationToken Token) =>
		Cache;
}
