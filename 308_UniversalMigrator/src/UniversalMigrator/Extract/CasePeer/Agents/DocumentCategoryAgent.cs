/*
 * Maps each document-category record from the injected query into up to two packets, a
 * document-category packet and a tag packet, each gated by its own flag. Both reuse the same
 * derived Id, name, serialized JSON and view URL, so one source record can surface as both kinds.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Extract.CasePeer.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class DocumentCategoryAgent : Agent<DocumentCategoryJson, Include_Any>
{
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
	public required Include_Tag Include_Tag { protected get; init; }

	public required DocumentCategoryApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object>
		ConvertItemAsync(DocumentCategoryJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		string Id = GetDocumentCategoryId(Input.Id);
		if (FlagOptions.IsEnabled(Include_DocumentCategory))
		{
			Frame<DocumentCategoryPacket> Container = new Frame<DocumentCategoryPacket>()
			{
				Original =
				{
					Id = Id,
					Subject = Input.Attributes?.Name ?? Axiom_MissingCasePeerName,
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.WithMeta(Input).Create();
			yield return Container;
		}
		// Checked independently of the first flag: with both flags enabled, the category packet is
		// yielded first and the tag packet second; with neither enabled, the record yields
		// nothing.
		if (FlagOptions.IsEnabled(Include_Tag))
		{
			Frame<TagPacket> Container = new Frame<TagPacket>()
			{
				Original =
				{
					Id = Id,
					Subject = Input.Attributes?.Name ?? Axiom_MissingCasePeerName,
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

	protected override IAsyncEnumerable<DocumentCategoryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
