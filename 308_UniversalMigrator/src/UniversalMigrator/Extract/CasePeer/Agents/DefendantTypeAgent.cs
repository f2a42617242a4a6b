/*
 * Maps defendant-type records into contact-category packets. GetItemsAsync hands the injected
 * query back as the item stream, and ConvertItemAsync turns each record into at most one framed
 * packet, which is emitted only while the contact-category flag is enabled.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Extract.CasePeer.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class DefendantTypeAgent : Agent<DefendantTypeJson, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	public required DefendantTypeApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object>
		ConvertItemAsync(DefendantTypeJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		string Id = GetDefendantTypeId(Input.Id);
		if (FlagOptions.IsEnabled(Include_ContactCategory))
		{
			Frame<ContactCategoryPacket> Container = new Frame<ContactCategoryPacket>()
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.Attributes?.Name ?? Axiom_MissingCasePeerName,
					Subject = Input.Attributes?.Display_Name ?? Axiom_MissingCasePeerName
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.WithMeta(Input).Create();
			yield return Container;
		}
	}

	protected override IAsyncEnumerable<DefendantTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
