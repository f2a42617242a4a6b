/*
 * Turns each task-type record from the Cache query into up to two packets, a time activity
 * template and an expense activity template, each gated by its own flag. Both packets are filled
 * identically: legacy Id, packet status, the record's Name as both reference code and subject, its
 * description, and the serialized record with its view URL. The Id is read once and shared by both
 * outputs.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

using Agents = UniversalMigrator.Agents;
using Seltalio = UniversalMigrator.Connectivity.Seltalio;
using SeltalioCommon = UniversalMigrator.Common.Seltalio;
using SeltalioJson = UniversalMigrator.Connectivity.Seltalio.Json;
using Storage = UniversalMigrator.Storage;

class DeprecatedActivityTemplateAgent : Agent<SeltalioJson.TaskTypeJson, Agents.Include_Any>
{
	public required Agents.Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

	public required Agents.Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	public required SeltalioCommon.Agents.TaskTypeApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(SeltalioJson.TaskTypeJson Input, Agents.QueryExtractorInputContext InputContext, Seltalio.ApiClient ApiClient)
	{
		// A missing Id throws before any flag is checked, so such a record fails even when both
		// outputs are disabled.
		string legacyId = Input.Id ?? throw new InvalidOperationException();

		// With both flags enabled, one input yields two packets carrying the same legacy Id, one
		// per packet type.
		if (Agents.FlagOptions.IsEnabled(Include_TimeActivityTemplate))
		{
			Storage.PacketStatus legacyStatus = GetPacketStatus(Input);

			// A null Name throws InvalidOperationException, while a null description becomes an
			// empty string.
			Storage.Frame<Storage.TimeActivityTemplatePacket> output = new Storage.Frame<Storage.TimeActivityTemplatePacket>()
			{
				Original =
				{
					Status = legacyStatus,
					Id = legacyId,
					ReferenceCode = Input.Name ?? throw new InvalidOperationException(),
					Subject = Input.Name ?? throw new InvalidOperationException(),
					Description = Input.seltalio_pm__Description__c ?? string.Empty
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};

			yield return output.WithMeta(Input).Create();
		}

		// This check is independent of the time flag, so either output can be produced without the
		// other.
		if (Agents.FlagOptions.IsEnabled(Include_ExpenseActivityTemplate))
		{
			Storage.PacketStatus legacyStatus = GetPacketStatus(Input);

			// The field mapping matches the time template block and differs only in the packet
			// type.
			Storage.Frame<Storage.ExpenseActivityTemplatePacket> output = new Storage.Frame<Storage.ExpenseActivityTemplatePacket>()
			{
				Original =
				{
					Status = legacyStatus,
					Id = legacyId,
					ReferenceCode = Input.Name ?? throw new InvalidOperationException(),
					Subject = Input.Name ?? throw new InvalidOperationException(),
					Description = Input.seltalio_pm__Description__c ?? string.Empty
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};

			yield return output.WithMeta(Input).Create();
		}
	}

	protected override IAsyncEnumerable<SeltalioJson.TaskTypeJson> GetItemsAsync(CancellationToken Token)
	{
		// The cache query object is used directly as the item stream, with no filtering applied
		// here.
		return Cache;
	}
}
