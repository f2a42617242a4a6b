/*
 * Converts each ClientAssociate row into a contact-to-contact relation. The parent is the client's
 * contact, found through the client cache, and the child is the associated entity. The relation is
 * emitted only when its include setting is enabled, and only in that case is the association type
 * looked up to name both roles.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class ClientAssociateAgent : Agent<ClientAssociate, Include_Any>
{
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required AssociationTypeCache AssociationTypes { protected get; init; }
	public required ClientCache Clients { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientAssociate Input, QueryExtractorInputContext InputContext)
	{
		string id = Frame.PrefixId(Program.SlowSafetyDanceCode, Input.Id)!;

		// The client row is fetched by ClientId only to read its EntityId. When no client is
		// found, null is passed on to GetEntityId.
		string parentId = ((await Clients.ById.TryGetValueAsync(Input.ClientId))?.EntityId).GetEntityId()!;
		string parentType = MigrationDbContextTables.ContactPacket;

		string? childId = Input.EntityId.GetEntityId();
		string? childType = MigrationDbContextTables.ContactPacket;

		// contact relations
		if (Include_ContactRelatedContact.IsEnabled())
		{
			AssociationType? associationType = await this.AssociationTypes.ById.TryGetValueAsync(Input.AssociationTypeId);

			// The first non-blank name wins: the type's forward name, else the row's own
			// association name. For example, a blank ForwardName with AssociationName "Spouse"
			// gives "Spouse".
			string parentRole = new[] { associationType?.ForwardName, Input.AssociationName }
				.WhereIsNotBlank()
				.Coalesce()!;
			// Unlike the parent role, the child role has no fallback beyond the type's reverse
			// name.
			string childRole = new[] { associationType?.ReverseName }
				.WhereIsNotBlank()
				.Coalesce()!;

			yield return new Frame<ContactRelatedEntityPacket>
			{
				Original =
				{
					Id = id,
					Parent = { Type = parentType, Id = parentId, Role = parentRole },
					Child = { Type = childType, Id = childId, Role = childRole },
					Created = { At = Input.Created_At.WithTimeZone(await this.TargetTimeZone), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)) },
					Updated = { At = Input.Updated_At.WithTimeZone(await this.TargetTimeZone), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)) }
				}
			}.Create()!;
		}
	}
}
