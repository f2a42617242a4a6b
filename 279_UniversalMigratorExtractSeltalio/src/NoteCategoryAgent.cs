/*
 * Turns the picklist items held in a note category cache into note category packets. GetItemsAsync
 * streams the cache's values one at a time, and ConvertItemAsync maps each item to at most one
 * packet, which is emitted only when the note category include setting is enabled.
 */
namespace UniversalMigrator.Extract.Seltalio.Agents;


using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;


internal class NoteCategoryAgent
	: Agent<PicklistItemJson, Include_Any>
{
	public required Include_NoteCategory          Include_NoteCategory { protected get; init; }
	public required Common.Seltalio.Agents.NoteCategoryPicklistCache Cache                { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistItemJson                    Input,
	                                                                   QueryExtractorInputContext         InputContext, 
	                                                                   ApiClient                          ApiClient)
	{
		// A missing picklist value becomes an empty string, so the packet id is never null.
		var id = Input.Value ?? "";

		// When the setting is disabled, the iterator yields nothing for this item.
		if(Include_NoteCategory.IsEnabled())
		{
			Frame<NoteCategoryPacket> note = new()
			{
				Original =
				{
					Status  = GetPacketStatus(Input),
					Id      = id,
					Subject = Input.Label ?? "",
				},
				Source =
				{
					Content  = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			};

			yield return note.Create();
		}
	}

	protected override IAsyncEnumerable<PicklistItemJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache.Values.ToAsyncEnumerable();
	}
}
