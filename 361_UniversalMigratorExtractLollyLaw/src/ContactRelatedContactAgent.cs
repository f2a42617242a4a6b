/*
 * Turns the related-contact links of each cached contact summary into relationship packets.
 * GetItemsAsync streams summaries straight from the contact cache. For each one, ConvertItemAsync
 * fetches the contact's relations from the API and yields one parent/child packet per relation,
 * both ends pointing at the contact packet table.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Connectivity.LollyLaw;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal class ContactRelatedContactAgent:
	Agent<ContactSummaryJson, Include_Any> {

	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required ContactSummaryApiCache Cache { protected get; init; }

	/// <summary>
	/// Each item makes an API call for its relations, so item concurrency is capped at the
	/// web-request limit.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactSummaryJson Header, QueryExtractorInputContext InputContext, AgentContext AgentContext) {

		string sParent = AgentHelpers.GetContactId(Header.Id);

		string sTable = MigrationDbContextTables.ContactPacket;

		// relation

		if (Include_ContactRelatedContact.IsEnabled()) {
			// A null API result becomes an empty list, and relations without an Id are dropped
			// because that Id is part of the packet id built below.
			ImmutableArray<ContactRelationJson> aj = (await AgentContext.ApiClient.ContactRelation.ListAllAsync(Header.Id)).EmptyIfNull().Where(x => x.Id.HasValue).ToImmutableArray();
			foreach (ContactRelationJson Relation in aj) {

				string sChild = AgentHelpers.GetContactId(Relation.Contact?.Id);

				// The role falls back to "(missing)" so the child end always carries a non-null
				// role.
				string sRelationType = Relation.RelationType ?? "(missing)";
				Frame<ContactRelatedEntityPacket> oFrame = new();
				// The packet id is built from both the parent contact id and the relation id.
				oFrame.Original.Id = AgentHelpers.GetContactRelatedContactId(Header.Id, Relation.Id);
				oFrame.Original.Parent.Type = sTable;
				oFrame.Original.Parent.Id = sParent;
				oFrame.Original.Child.Type = sTable;
				oFrame.Original.Child.Id = sChild;
				oFrame.Original.Child.Role = sRelationType;
				oFrame.Source.Content = Serialize(Relation);
				oFrame.Source.View_Url = GetViewUrl(Relation);

				// CreateIfValid returns a nullable frame, and that result is yielded unchanged.
				Frame<ContactRelatedEntityPacket>? oPacket = oFrame.WithMeta(Relation).CreateIfValid();
				yield return oPacket;
			}
		}

	}

	protected override IAsyncEnumerable<ContactSummaryJson> GetItemsAsync(CancellationToken Token) => Cache;

}
