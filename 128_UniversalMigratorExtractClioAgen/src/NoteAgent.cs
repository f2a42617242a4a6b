/*
 * Turns each Clio note into at most one note packet, attached either to a contact or to a matter.
 * Notes come from the synchronizer's cached endpoint when it has a client, otherwise from the base
 * agent source. The contact branch is tested first, so the two include flags together decide which
 * parent a note gets.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

using Json = CYNOVIA.Clio.Entities.Json.NoteJson;


// ============================================================================
// NoteAgent - handles note data extraction from Clio
// - ApiClient.Notes (cached endpoint)
// ============================================================================
internal class NoteAgent
	: Agent<Json, Include_Any>
{

	// ------------------------------------------------------------------------
	// Agent dependencies:

	public required NoteSynchronizer Notes { protected get; init; }

	/// <summary>
	/// When both flags are on and a note has a contact and a matter, only the contact packet is
	/// produced.
	/// </summary>
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	/// <summary>
	/// A note with neither enabled parent yields no packet and is skipped.
	/// </summary>
	public required Include_MatterNote Include_MatterNote { protected get; init; }


	// ------------------------------------------------------------------------
	// Agent processing:

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Json Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
	{
		// Attribute notes to contact, or the matter:

		if (FlagOptions.IsEnabled(Include_ContactNote) && Input.Contact != null)
		{
			// Detail is read as HTML only when its type is Rich_Text, otherwise as plain text; a
			// null subject becomes the untitled resource text.
			var Output = new Frame<NotePacket>
			{
				Original =
				{
					Id = $"{Input.Id}",
					Subject = Input.Subject ?? Res.Untitled(),
					Description = TextMember.FromHtmlOrText(Input.Detail, Input.Detail_Text_Type == TextFormat.Rich_Text),
					Date = Input.Date,
					Parent = PolymorphicIds.FromContact($"{Input.Contact?.Id}"),
					Created = { By = PolymorphicIds.FromUser($"{Input.Author?.Id}") },
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			};

			yield return Output.WithMeta(Input).Create();
		}
		else if (FlagOptions.IsEnabled(Include_MatterNote) && Input.Matter != null)
		{
			// The matter parent is keyed by the generic id builder with the matter packet table,
			// unlike the contact helper above.
			var Output = new Frame<NotePacket>
			{
				Original =
				{
					Id = $"{Input.Id}",
					Subject = Input.Subject ?? Res.Untitled(),
					Description = TextMember.FromHtmlOrText(Input.Detail, Input.Detail_Text_Type == TextFormat.Rich_Text),
					Date = Input.Date,
					Parent = PolymorphicIds.From($"{Input.Matter?.Id}", MigrationDbContextTables.MatterPacket),
					Created = { By = PolymorphicIds.FromUser($"{Input.Author?.Id}") },
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			};

			yield return Output.WithMeta(Input).Create();
		}
	}


	/// <summary>
	/// The base source is replaced only when Notes.ApiClient is not null.
	/// </summary>
	protected override IAsyncEnumerable<Json> GetItemsAsync(CancellationToken Token)
	{
		var Items = base.GetItemsAsync(Token);

		// Use the cache, if available:
		if (Notes.ApiClient is { } ApiClient)
			Items = ApiClient.Notes.Cache.WhereEnumerableAsync();

		return Items;
	}
}
