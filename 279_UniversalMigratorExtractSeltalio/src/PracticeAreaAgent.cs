/*
 * Turns case type records from a case type query into practice area packets. GetItemsAsync returns
 * the query itself as the item stream, and ConvertItemAsync maps each record to at most one
 * packet, which is emitted only when the practice area include setting is enabled.
 */
namespace UniversalMigrator.Extract.Seltalio.Agents;


using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;


internal class PracticeAreaAgent
	: Agent<CaseTypeJson, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }
	public required Common.Seltalio.Agents.CaseTypeApiQuery     Cache                { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(CaseTypeJson                    Input,
	                                                                   QueryExtractorInputContext     InputContext, 
	                                                                   ApiClient                      ApiClient)
	{
		// A null case type id becomes an empty string rather than a null packet id.
		var id = Input.Id ?? "";

		if(Include_PracticeArea.IsEnabled())
		{
			Frame<PracticeAreaPacket> bucket = new()
			{
				Original =
				{
					Status  = GetPacketStatus(Input),
					Id      = id,
					Subject = Input.Name ?? "",
				},
				Source =
				{
					Content  = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			};

			// The source record is passed to WithMeta before Create builds the packet.
			yield return bucket.WithMeta(Input).Create();
		}
	}

	protected override IAsyncEnumerable<CaseTypeJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
