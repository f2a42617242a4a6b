/*
 * Reads transactions from the transaction query and wraps each one as an unmapped-entity packet
 * whose kind is the transaction's source. The serialized record and a view URL are attached, and
 * nothing is emitted while the test-code include option is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class TestCodeAgent : Agent<TransactionJson, Include_Any>
{
	public required Include_TestCode Include_TestCode { protected get; init; }
	public required Common.Pelvato.Caching.TransactionApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TransactionJson Input, QueryExtractorInputContext InputContext)
	{
		// Null id and source values are stored as empty strings.
		var Id = Input.Id ?? "";
		if (Include_TestCode.IsEnabled())
		{
			Frame<UnmappedEntityPacket> Frame = new()
			{
				Original =
				{
					Id = Id,
					Kind = Input.Source ?? ""
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};
			yield return Frame.Create();
		}
	}

	protected override IAsyncEnumerable<TransactionJson> GetItemsAsync(CancellationToken Token)
			=> Cache;
}
